// Stand-in for Unity's Resources and TextAsset: assets are the files under Application.dataPath + "/Resources".
// Text-like files load as TextAsset, images as Texture2D (or Sprite), audio as AudioClip; prefabs, scenes and other
// engine assets do not exist here, so those loads give null, as Unity does for a missing asset (unless one is stood in).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = System.Text.Encoding.UTF8.GetBytes(text); }
        public TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly string[] TextExt = { ".bytes", ".txt", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly string[] ImageExt = { ".png", ".jpg", ".jpeg", ".tga", ".bmp", ".psd", ".gif", ".tif", ".exr" };
        static readonly string[] AudioExt = { ".wav", ".mp3", ".ogg", ".aif", ".aiff" };

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }
        // loaded assets by file and type, so that loading again gives the same object (until unloaded)
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        /// <summary>The files that stand for the asset at path (no extension).</summary>
        static IEnumerable<string> Files(string path)
        {
            string full = Path.Combine(Root, path.Replace('\\', '/').Trim('/'));
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) yield break;
            foreach (string f in Directory.GetFiles(dir, name + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == name) yield return f;
        }

        /// <summary>The asset a file stands for, if it is of the wanted type; else null.</summary>
        static Object FromFile(string file, Type type)
        {
            lock (s_loaded) return Read(file, type);
        }
        static Object Read(string file, Type type)
        {
            string key = file + "|" + (type == typeof(Sprite) ? "sprite" : "");
            if (s_loaded.TryGetValue(key, out Object cached) && cached != null)
                return type.IsInstanceOfType(cached) ? cached : null;
            string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
            Object asset = null;
            if (Array.IndexOf(TextExt, ext) >= 0) asset = new TextAsset(File.ReadAllBytes(file));
            else if (Array.IndexOf(ImageExt, ext) >= 0)
            {
                var tex = new Texture2D(2, 2) { name = name };
                tex.LoadImage(File.ReadAllBytes(file));
                asset = type == typeof(Sprite) ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
            }
            else if (Array.IndexOf(AudioExt, ext) >= 0) asset = new AudioClip();
            if (asset == null) return null;
            asset.name = name;
            s_loaded[key] = asset;
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        // objects stood in for engine assets (prefabs) at a path, until EngineLoop.Reset
        static readonly Dictionary<string, Object> s_standIns = new Dictionary<string, Object>();

        /// <summary>Prefabs are engine assets that are not written here, so loading one gives null. The host's scene
        /// stand-in or a test may stand one in with an object it builds: until EngineLoop.Reset, loading the path gives
        /// that object (a GameObject is kept across scene loads, as an asset is; a component of it is given for a
        /// component type).</summary>
        public static void AddAssetStandIn(string path, Object asset)
        {
            GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go != null && go.transform.parent == null) Object.DontDestroyOnLoad(go);
            lock (s_loaded) s_standIns[path.Replace('\\', '/').Trim('/')] = asset;
        }
        internal static void ClearStandIns() { lock (s_loaded) s_standIns.Clear(); }

        static Object StandIn(string path, Type type)
        {
            Object asset;
            lock (s_loaded) if (!s_standIns.TryGetValue(path.Replace('\\', '/').Trim('/'), out asset)) return null;
            if (type.IsInstanceOfType(asset)) return asset;
            GameObject go = asset as GameObject;
            return go != null && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object standIn = StandIn(path, systemTypeInstance);
            if (standIn != null) return standIn;
            foreach (string f in Files(path))
            {
                Object o = FromFile(f, systemTypeInstance);
                if (o != null) return o;
            }
            return null;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var list = new List<Object>();
            string dir = Path.Combine(Root, path.Replace('\\', '/').Trim('/'));
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    Object o = FromFile(f, systemTypeInstance);
                    if (o != null) list.Add(o);
                }
            else if (Load(path, systemTypeInstance) is Object single) list.Add(single);
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { asset = Load(path, type) };
            r.Finish();
            return r;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            lock (s_loaded)
                foreach (var kv in new List<KeyValuePair<string, Object>>(s_loaded))
                    if (ReferenceEquals(kv.Value, assetToUnload)) s_loaded.Remove(kv.Key);
        }
        public static AsyncOperation UnloadUnusedAssets() { lock (s_loaded) s_loaded.Clear(); var op = new AsyncOperation(); op.Finish(); return op; }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
