// Stand-in for Unity's UnityEngine.Object: names, Unity's "destroyed equals null", Instantiate (deep copy of a tree), Destroy, FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName = "";
        public virtual string name { get => objName; set => objName = value; }

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Uses the short type name, so a GameObject named Cube prints Cube (GameObject); Unity
        /// prints the namespace-qualified name, Cube (UnityEngine.GameObject).
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object obj) { if (obj) Engine.Destroy(obj); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var l = new List<T>();
            foreach (var r in Engine.roots.ToArray()) l.AddRange(r.GetComponentsInChildren<T>());
            return l.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            // Only GameObjects and Components can be copied here: any other Object, such as a
            // Sprite, makes the cast give null and throws NullReferenceException, while Unity's
            // Instantiate copies any Object.
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var list = new List<Object>();
            Collect(src, map, list);
            foreach (var o in list) Repoint(o, map, 0);
            var root = (GameObject)map[src];
            root.name = src.name + "(Clone)";
            root.transform.parentT = null;
            bool asset = Engine.building > 0;
            foreach (var o in list)
            {
                var c = (Object)map[o];
                if (c is GameObject g) g.isAsset = asset;
                else if (c is Component k) k.ResetState();
            }
            if (!asset) Engine.roots.Add(root);
            Engine.Refresh(root);
            return (T)map[original];
        }

        static void Collect(GameObject go, Dictionary<object, object> map, List<Object> list)
        {
            map[go] = go.MemberwiseClone(); list.Add(go);
            foreach (var c in go.comps) { map[c] = c.MemberwiseClone(); list.Add(c); }
            foreach (var ch in go.transform.children) Collect(ch.gameObject, map, list);
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var all = new List<FieldInfo>();
            for (var b = t; b != null && b != typeof(object); b = b.BaseType)
                all.AddRange(b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[t] = all.ToArray();
        }

        // Point the copy's fields at the copies of objects inside the tree; fresh lists/arrays; no runtime listeners.
        static void Repoint(object orig, Dictionary<object, object> map, int depth)
        {
            object copy = map[orig];
            foreach (var f in Fields(orig.GetType()))
            {
                if (f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
                f.SetValue(copy, Map(f.GetValue(orig), map, depth));
            }
        }

        static object Map(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string) return v;
            if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
            if (v is Delegate) return null;
            if (v is Events.UnityEventBase ev)
            {
                var ne = (Events.UnityEventBase)Activator.CreateInstance(v.GetType());
                ne.persistentCalls = (List<Events.PersistentCall>)Map(ev.persistentCalls, map, depth);
                return ne;
            }
            var t = v.GetType();
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                if (a.Rank == 1 && !t.GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) na.SetValue(Map(a.GetValue(i), map, depth), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(Map(e, map, depth));
                return nl;
            }
            if (depth < 8 && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                // A Serializable object reached through two fields is copied once and stays shared
                // in the clone; Unity serializes such plain classes inline, so the clone gets a
                // separate copy for each field.
                if (map.TryGetValue(v, out var done)) return done;
                map[v] = memberwise.Invoke(v, null);
                Repoint(v, map, depth + 1);
                return map[v];
            }
            return v;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
    }
}
