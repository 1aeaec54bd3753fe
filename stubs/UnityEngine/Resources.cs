// Stand-in for Unity's Resources and asset types (Sprite, AudioClip, TextAsset, AsyncOperation/ResourceRequest): text files under Resources/, prefabs from StandIn.Host builders, blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public sealed class Sprite : Object { }
    public sealed class AudioClip : Object { }

    public sealed class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AsyncOperation { }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { asset = Load<T>(path) };
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

        static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out var hit) && hit) return hit;
            Object result = null;
            if (type == typeof(GameObject))
            {
                int slash = path.LastIndexOf('/');
                if (Host.prefabs.TryGetValue(path, out var build)) result = Host.BuildAsset(build);
                else if (Host.folders.TryGetValue(path.Substring(0, slash + 1), out var each)) result = Host.BuildAsset(() => each(path.Substring(slash + 1)));
            }
            else if (type == typeof(TextAsset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                string file = Directory.Exists(dir) ? Array.Find(Directory.GetFiles(dir), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
                if (file != null) result = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            else
            {
                // Any other type never fails: a blank new instance is made and cached for whatever
                // path is asked, while Unity's Resources.Load returns null when no asset exists at
                // that path.
                result = (Object)Activator.CreateInstance(type);
                result.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            if (result != null) cache[key] = result;
            return result;
        }
    }
}
