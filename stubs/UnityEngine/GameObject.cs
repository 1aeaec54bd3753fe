// Stand-in for Unity's UnityEngine.GameObject: a named node of the scene tree (every one carries a RectTransform) with components and an active flag.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool active = true, isAsset;

        public GameObject(string name)
        {
            this.name = name;
            isAsset = Engine.building > 0;
            // Every object gets a RectTransform here, whereas Unity's new GameObject(name) starts
            // with a plain Transform.
            var t = new RectTransform();
            t.go = this;
            comps.Add(t);
            if (!isAsset) Engine.roots.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => !isAsset && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)System.Activator.CreateInstance(typeof(T));
            c.go = this;
            comps.Add(c);
            Engine.Refresh(this, c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in comps) if (c is T t && !c.destroyed) l.Add(t);
            return l.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
    }
}
