// Stand-in for Unity's player loop: the scene roots, Awake/OnEnable/Start/Update/OnDisable/OnDestroy by reflection, coroutines, end-of-frame Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal static class Engine
    {
        internal static int building, frame;
        internal static double time;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();

        internal static void Clear()
        {
            foreach (var r in roots.ToArray()) Kill(r, false);
            roots.Clear(); live.Clear(); routines.Clear(); doomed.Clear();
            frame = 0; time = 0; building = 0;
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type type, string name, Type[] args)
        {
            if (messages.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
            return messages[(type, name)] = m;
        }
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var m = Find(b.GetType(), name, args.Length == 0 ? Type.EmptyTypes : new[] { typeof(bool) });
            if (m == null) return;
            try
            {
                var r = m.Invoke(b, args);
                // Any message returning IEnumerator runs as a coroutine here, Awake and Update
                // included, whereas Unity allows this for Start but not for Awake or Update.
                if (r is IEnumerator e) StartCoroutine(b, e, null);
            }
            catch (TargetInvocationException e) { Host.Error("Exception in " + b.GetType().Name + "." + name + ": " + e.InnerException); }
        }

        // Brings every MonoBehaviour under go (or just one component) in line with its active/enabled state, sending the messages.
        internal static void Refresh(GameObject go, Component only = null)
        {
            var comps = only != null ? new List<Component> { only } : new List<Component>(go.comps);
            foreach (var c in comps)
            {
                if (!(c is MonoBehaviour b) || b.destroyed || b.go != go) continue;
                if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
                bool on = go.activeInHierarchy && b.enabled;
                if (on == b.live) continue;
                b.live = on;
                if (on) { live.Add(b); Send(b, "OnEnable"); }
                else
                {
                    live.Remove(b);
                    if (!go.activeInHierarchy) StopCoroutines(b, r => true);
                    Send(b, "OnDisable");
                }
            }
            if (only == null) foreach (var ch in go.transform.children.ToArray()) if (ch.go.transform.parentT == go.transform) Refresh(ch.go);
        }

        internal static void SetAsset(GameObject go, bool asset)
        {
            go.isAsset = asset;
            foreach (var ch in go.transform.children) SetAsset(ch.go, asset);
        }

        internal static void Destroy(Object o) { if (!doomed.Contains(o)) doomed.Add(o); }

        static void Kill(Object o, bool messages)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                var t = go.transform;
                if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(go);
                t.parentT = null;
                KillTree(go, messages);
            }
            else if (o is Component c && !(o is Transform))
            {
                c.go.comps.Remove(c);
                KillComponent(c, messages);
            }
            else o.destroyed = true;
        }
        static void KillTree(GameObject go, bool messages)
        {
            foreach (var ch in go.transform.children.ToArray()) KillTree(ch.go, messages);
            foreach (var c in go.comps.ToArray()) KillComponent(c, messages);
            go.destroyed = true;
        }
        static void KillComponent(Component c, bool messages)
        {
            if (c is MonoBehaviour b)
            {
                StopCoroutines(b, r => true);
                if (b.live) { b.live = false; live.Remove(b); if (messages) Send(b, "OnDisable"); }
                if (b.awoken && messages) Send(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void Pause(bool paused)
        {
            foreach (var b in live.ToArray()) if (b.live) Send(b, "OnApplicationPause", paused);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it, string name)
        {
            if (it == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Host.Error("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, it = it, name = name };
            routines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var c in routines) if (c.owner == owner && which(c)) c.done = true;
        }
        static void Step(Coroutine c)
        {
            c.frame = frame;
            try
            {
                if (!c.it.MoveNext()) { c.done = true; return; }
                c.wait = c.it.Current;
                if (c.wait is WaitForSeconds w) c.until = time + w.seconds - 1e-6;
            }
            catch (Exception e) { c.done = true; Host.Error("Exception in coroutine of " + c.owner.GetType().Name + ": " + e); }
        }
        static bool Ready(Coroutine c, bool endOfFrame)
        {
            if (endOfFrame) return c.wait is WaitForEndOfFrame;
            if (c.frame == frame || c.wait is WaitForEndOfFrame) return false;
            return c.wait switch
            {
                WaitForSeconds _ => time >= c.until,
                WWW w => w.isDone,
                Coroutine k => k.done,
                _ => true,
            };
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in routines.ToArray())
            {
                if (!c.done && (!c.owner || !c.owner.gameObject.activeInHierarchy)) c.done = true;
                if (!c.done && Ready(c, endOfFrame)) Step(c);
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void RunFrame()
        {
            frame++;
            foreach (var b in live.ToArray()) if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in live.ToArray()) if (b.live && b.started) Send(b, "Update");
            RunCoroutines(false);
            Host.RaiseFrame();
            RunCoroutines(true);
            while (doomed.Count > 0)
            {
                var list = doomed.ToArray();
                doomed.Clear();
                foreach (var o in list) Kill(o, true);
            }
            Input.down.Clear();
            WWW.Pace();
            // Time moves by a fixed Host.FrameTime each frame, so after frame 3 it is 3 ×
            // FrameTime, whereas Unity advances it by the real duration of each frame.
            time = frame * (double)Host.FrameTime;
        }
    }
}
