// Stand-in for Unity's Component, Behaviour and MonoBehaviour (coroutines), and the yield instructions WaitForSeconds / WaitForEndOfFrame.
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, live, started;
        internal void ResetState() { awoken = live = started = false; }

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            if (includeInactive || go.activeInHierarchy || go.isAsset && go.active) Walk(go, includeInactive, l);
            return l.ToArray();
        }
        static void Walk<T>(GameObject g, bool inactive, List<T> l)
        {
            foreach (var c in g.comps) if (c is T t && !c.destroyed) l.Add(t);
            foreach (var ch in g.transform.children) if (inactive || ch.go.active) Walk(ch.go, inactive, l);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; if (go != null) Engine.Refresh(go, this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.Find(GetType(), methodName, System.Type.EmptyTypes);
            if (m != null) return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
            // A method that is not found is only printed and not added to Host.Errors; Unity logs
            // this message as an error.
            Host.Write("Coroutine '" + methodName + "' couldn't be started!");
            return default;
        }
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => c.it == routine);
        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.name == methodName);
    }

    /// <summary>
    /// Coroutine, WaitForSeconds and WaitForEndOfFrame derive from nothing here, while in Unity
    /// each one is a YieldInstruction.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator it;
        internal string name;
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }
}
