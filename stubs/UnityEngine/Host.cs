// Stand-in host for the Unity player (not a Unity API): builds scenes and prefabs, runs simulated frames, taps, drags, keys, and prints the screen as a tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StandIn
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;
        public static event Action Frame;
        public static event Action Resetting;
        public static event Action<string> Output;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static string PersistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static bool QuitRequested => quit;
        internal static bool quit;
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        internal static readonly Dictionary<string, Func<string, GameObject>> folders = new Dictionary<string, Func<string, GameObject>>();

        public static void Reset()
        {
            Engine.Clear();
            prefabs.Clear();
            folders.Clear();
            Resources.cache.Clear();
            Input.down.Clear();
            Input.mousePosition = Vector3.zero;
            UnityEngine.Random.rnd = new System.Random();
            PlayerPrefs.Forget();
            quit = false;
            OpenedUrls.Clear();
            Errors.Clear();
            Resetting?.Invoke();
        }

        public static void Write(string line)
        {
            Console.WriteLine(line);
            Output?.Invoke(line);
        }
        internal static void Error(string line) { Errors.Add(line); Write(line); }

        internal static void RaiseFrame()
        {
            if (Frame == null) return;
            foreach (Action a in Frame.GetInvocationList())
                try { a(); } catch (Exception e) { Error("Exception in frame handler: " + e); }
        }

        public static GameObject BuildAsset(Func<GameObject> build)
        {
            Engine.building++;
            try { return build(); } finally { Engine.building--; }
        }

        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;

        // Every Resources.Load(Async)<GameObject>(folder + "/" + name) not registered exactly -> BuildAsset(() => build(name)), cached.
        public static void RegisterPrefabs(string folder, Func<string, GameObject> build) => folders[folder.TrimEnd('/') + "/"] = build;

        public static GameObject LoadScene(Func<GameObject> build)
        {
            var go = BuildAsset(build);
            Engine.SetAsset(go, false);
            if (go.transform.parent == null) Engine.roots.Add(go);
            Engine.Refresh(go);
            return go;
        }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Engine.RunFrame(); }
        public static void RunSeconds(float seconds) => RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-3));

        public static void PressKey(KeyCode key)
        {
            Input.down.Add(key);
            Engine.RunFrame();
        }

        static Vector2 ScreenPoint(GameObject go) => (Vector2)go.transform.position + new Vector2(Screen.width / 2, Screen.height / 2);

        static bool Usable(Component c) => !(c is Behaviour b) || b.enabled && b.gameObject.activeInHierarchy;

        // Unity's ExecuteHierarchy: the first object up the parent chain with an active handler gets the event, all its handlers run.
        static void Send<T>(GameObject go, Action<T> call, ref bool took) where T : class
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var hs = Array.FindAll(t.gameObject.GetComponents<Component>(), c => c is T && Usable(c));
                if (hs.Length == 0) continue;
                foreach (var h in hs)
                {
                    if (!(h is Selectable s) || s.interactable) took = true;
                    try { call(h as T); } catch (Exception e) { Error("Exception in " + h.GetType().Name + " handler: " + e); }
                }
                return;
            }
        }

        public static bool Tap(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            Input.mousePosition = ScreenPoint(go);
            bool took = false;
            // A tap sends only OnPointerClick, straight to the named object, with no raycast for
            // what lies on top of it and no pointer down, up or enter events, which Unity's input
            // module sends around a click.
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData()), ref took);
            Engine.RunFrame();
            return took;
        }

        // In 5 steps, a frame each.
        public static bool Drag(GameObject go, Vector2 delta)
        {
            if (!go || !go.activeInHierarchy) return false;
            var data = new PointerEventData();
            Input.mousePosition = ScreenPoint(go);
            bool took = false;
            // OnBeginDrag is sent at once, without Unity's drag threshold or its
            // OnInitializePotentialDrag call.
            Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data), ref took);
            for (int i = 0; i < 5; i++)
            {
                Input.mousePosition += (Vector3)(delta / 5);
                Send<IDragHandler>(go, h => h.OnDrag(data), ref took);
                Engine.RunFrame();
            }
            Send<IEndDragHandler>(go, h => h.OnEndDrag(data), ref took);
            Engine.RunFrame();
            return took;
        }

        static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

        public static GameObject Find(string path)
        {
            // PATH#n: the n-th (from 1) object whose path ends with "/"+PATH, for clones of one prefab that share a name.
            int hash = path.LastIndexOf('#');
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out int n))
            {
                var all = new List<GameObject>();
                foreach (var r in Engine.roots)
                    foreach (var t in r.GetComponentsInChildren<Transform>(true))
                        if (PathOf(t).EndsWith("/" + path.Substring(0, hash))) all.Add(t.gameObject);
                return n >= 1 && n <= all.Count ? all[n - 1] : null;
            }
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (var r in Engine.roots)
                if (r.name == first)
                {
                    var t = slash < 0 ? r.transform : r.transform.Find(path.Substring(slash + 1));
                    if (t != null) return t.gameObject;
                }
            GameObject found = null;
            foreach (var r in Engine.roots)
                foreach (var t in r.GetComponentsInChildren<Transform>(true))
                    if (PathOf(t).EndsWith("/" + path) && (found == null || !found.activeInHierarchy && t.gameObject.activeInHierarchy)) found = t.gameObject;
            return found;
        }

        public static string Tree()
        {
            var sb = new StringBuilder();
            foreach (var r in Engine.roots) Line(sb, r, 0);
            return sb.ToString();
        }

        static void Line(StringBuilder sb, GameObject go, int depth)
        {
            if (!go.activeSelf) return;
            sb.Append(' ', depth * 2).Append(go.name);
            var text = go.GetComponent<Text>();
            if (text != null && text.enabled) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            var image = go.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite) sb.Append(" [").Append(image.sprite.name).Append(']');
            var at = go.transform.localPosition;
            if (at.x != 0 || at.y != 0) sb.Append(" @").Append(at.x.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture)).Append(',').Append(at.y.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture));
            var button = go.GetComponent<Button>();
            if (button != null) sb.Append(button.enabled && button.interactable ? " (Button)" : " (Button off)");
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) sb.Append(toggle.isOn ? " (Toggle on)" : " (Toggle off)");
            sb.Append('\n');
            foreach (var ch in go.transform.children) Line(sb, ch.gameObject, depth + 1);
        }
    }
}
