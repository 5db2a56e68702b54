// Stand-in for Unity's SceneManager, Scene and LoadSceneMode. Scenes are engine assets that are not written here:
// a scene loaded by name is empty; its load still goes through the AsyncOperation steps and raises the events.
// There is a boot scene at start (active) and a "DontDestroyOnLoad" scene for objects kept across loads.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneData
    {
        public int handle, buildIndex;
        public string name, path;
        public bool isLoaded;
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData m_data;
        internal Scene(SceneData data) { m_data = data; }
        internal SceneData data { get { return m_data; } }

        public int handle { get { return m_data == null ? 0 : m_data.handle; } }
        public string name { get { return m_data?.name; } }
        public string path { get { return m_data?.path; } }
        public int buildIndex { get { return m_data == null ? -1 : m_data.buildIndex; } }
        public bool isLoaded { get { return m_data != null && m_data.isLoaded; } }
        public bool IsValid() { return m_data != null; }
        public int rootCount { get { return m_data == null ? 0 : Engine.Roots(m_data).Count; } }
        public GameObject[] GetRootGameObjects() { return m_data == null ? new GameObject[0] : Engine.Roots(m_data).ToArray(); }
        public void GetRootGameObjects(List<GameObject> roots) { roots.Clear(); roots.AddRange(GetRootGameObjects()); }

        public static bool operator ==(Scene a, Scene b) { return a.m_data == b.m_data; }
        public static bool operator !=(Scene a, Scene b) { return a.m_data != b.m_data; }
        public bool Equals(Scene o) { return m_data == o.m_data; }
        public override bool Equals(object o) { return o is Scene s && Equals(s); }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        internal static readonly List<SceneData> s_loaded = new List<SceneData>();
        internal static SceneData s_active, s_dontDestroy;
        static readonly Queue<Operation> s_ops = new Queue<Operation>();
        static readonly Dictionary<string, int> s_buildIndex = new Dictionary<string, int>();
        static int s_nextHandle;

        sealed class Operation
        {
            public AsyncOperation op;
            public SceneData scene;
            public LoadSceneMode mode;
            public SceneData unload;
            public bool loaded;
        }

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager() { Reset(); }

        /// <summary>Back to the start: only the boot scene (active) and the DontDestroyOnLoad scene; no listeners.</summary>
        internal static void Reset()
        {
            s_loaded.Clear();
            s_ops.Clear();
            s_buildIndex.Clear();
            sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
            s_dontDestroy = new SceneData { handle = ++s_nextHandle, name = "DontDestroyOnLoad", path = "", buildIndex = -1, isLoaded = true };
            s_active = NewScene("Boot");
            s_active.isLoaded = true;
            s_loaded.Add(s_active);
        }

        static SceneData NewScene(string nameOrPath)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(nameOrPath.Replace('\\', '/'));
            if (!s_buildIndex.TryGetValue(name, out int index)) s_buildIndex[name] = index = s_buildIndex.Count;
            return new SceneData { handle = ++s_nextHandle, name = name, path = nameOrPath, buildIndex = index };
        }

        public static int sceneCount { get { return s_loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return s_buildIndex.Count; } }
        public static Scene GetActiveScene() { return new Scene(s_active); }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || scene.data == s_dontDestroy) return false;
            SetActive(scene.data);
            return true;
        }
        static void SetActive(SceneData s)
        {
            if (s == s_active) return;
            Scene old = new Scene(s_active);
            s_active = s;
            Raise(activeSceneChanged, old, new Scene(s));
        }
        public static Scene GetSceneAt(int index) { return new Scene(s_loaded[index]); }
        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData s in s_loaded) if (s.name == name || s.path == name) return new Scene(s);
            return new Scene(null);
        }
        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (SceneData s in s_loaded) if (s.buildIndex == buildIndex) return new Scene(s);
            return new Scene(null);
        }

        /// <summary>Loads in the next frame (as Unity does). The scene is in the scene list from the call on, not loaded
        /// until the load completes.</summary>
        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var o = new Operation { op = new AsyncOperation(), scene = NewScene(sceneName), mode = mode };
            s_loaded.Add(o.scene);
            s_ops.Enqueue(o);
            return o.op;
        }
        /// <summary>Moves a root object, with its children, into a loaded scene.</summary>
        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (scene.isLoaded && go.transform.parent == null) Engine.SetScene(go, scene.data);
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.isLoaded || scene.data == s_dontDestroy) { Debug.LogWarning("Scene to unload is invalid"); return null; }
            if (s_loaded.Count == 1) { Debug.LogWarning("Unloading the last loaded scene " + scene.name + ", is not supported."); return null; }
            var o = new Operation { op = new AsyncOperation(), unload = scene.data };
            s_ops.Enqueue(o);
            return o.op;
        }

        /// <summary>Called once a frame by the loop: every queued load gets to 0.9, and the first queued operation moves on
        /// (a load completes once allowSceneActivation is true, on a later frame than its call; an unload is done at once).</summary>
        internal static void ProcessOperations()
        {
            if (s_ops.Count == 0) return;
            // every waiting load gets ready (0.9) at once; they complete in order
            foreach (Operation w in s_ops) if (w.unload == null && !w.loaded) { w.loaded = true; w.op.progress = 0.9f; }
            Operation o = s_ops.Peek();
            if (o.unload != null)
            {
                s_ops.Dequeue();
                if (o.unload.isLoaded && s_loaded.Count > 1) Unload(o.unload);
                o.op.Finish();
                return;
            }
            if (!o.op.allowSceneActivation) return;
            s_ops.Dequeue();
            SceneData scene = o.scene;
            if (o.mode == LoadSceneMode.Single)
                foreach (SceneData s in s_loaded.ToArray()) if (s != scene) Unload(s);
            scene.isLoaded = true;
            if (o.mode == LoadSceneMode.Single || s_active == null) { SetActive(scene); Time.levelLoadTime = Time.time; }
            Raise(sceneLoaded, new Scene(scene), o.mode);
            o.op.Finish();
        }

        static void Unload(SceneData s)
        {
            Engine.DestroyAll(go => go.m_scene == s);
            s.isLoaded = false;
            s_loaded.Remove(s);
            if (s_active == s) { s_active = null; SceneData next = s_loaded.Find(l => l.isLoaded); if (next != null) SetActive(next); }
            Raise(sceneUnloaded, new Scene(s));
        }

        /// <summary>Calls each listener; one that throws is logged and the others still run.</summary>
        static void Raise(Delegate d, params object[] args)
        {
            if (d == null) return;
            foreach (Delegate h in d.GetInvocationList())
                try { h.DynamicInvoke(args); } catch (Exception e) { Engine.LogException(e); }
        }
    }
}
