using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Tests
{
    /// <summary>
    /// The game for the code-puzzle screens of part 2: GameRoot on the stand-in engine (in its root state, every
    /// system created), its network connected to a stand-in server on 127.0.0.1, an empty player record; and
    /// screens built as fixtures, as their (empty) scenes would hold them.
    /// </summary>
    sealed class PuzzleGame : IDisposable
    {
        public readonly StandInServer Server;
        public readonly List<string> Log = new List<string>();

        public PuzzleGame()
        {
            Fresh.Game();
            // The screens give the server 10 s of game time (300 frames) to answer; frames paced at 10 ms leave it 3 s of real time.
            EngineLoop.FrameSleepMilliseconds = 10;
            Application.logMessageReceived += (condition, stack, type) => { lock (Log) Log.Add(condition); };
            PuzzleWorld.Reset();
            Server = new StandInServer(0);

            GameRoot root = new GameObject("GameRoot").AddComponent<GameRoot>();
            root.m_startState = EGameStateType.Root;
            Singleton<GameSaver>.Instance.Recoder = new ObjPlayer();
            bool connected = false;
            GameSystem.NetSys.ConnectServer("127.0.0.1", Server.Port, status => connected = true);
            Until(() => GameRoot.CurState == EGameStateType.Root && connected);
            EngineLoop.Run(2);
        }

        /// <summary>Runs frames until the condition holds (false after about 10 s).</summary>
        public bool Until(Func<bool> condition)
        {
            return EngineLoop.RunUntil(condition, 1000);
        }

        public ObjPlayer Record { get { return Singleton<GameSaver>.Instance.Recoder; } }

        /// <summary>The requests of a kind the server has received.</summary>
        public List<T> Received<T>()
        {
            lock (Server.Requests) return Server.Requests.OfType<T>().ToList();
        }

        /// <summary>Runs build when the scene of that name has loaded (before the systems look for its screen).</summary>
        public void OnScene(string name, Action build)
        {
            SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == name) build(); };
        }

        /// <summary>
        /// A screen or widget as its prefab would hold it: the component on an object of its own, and every public
        /// field that is a component, a GameObject or an array of components filled with one made the same way
        /// (prefab fields as inactive objects apart, as prefabs are); then setup wires what the prefab would. Its Awake
        /// runs once it is wired.
        /// </summary>
        public static T Ui<T>(Action<T> setup = null) where T : Component
        {
            return (T)Build(typeof(T), typeof(T).Name, null, 0, c => setup?.Invoke((T)c));
        }

        /// <summary>A prefab: built as Ui does, and kept inactive.</summary>
        public static T Template<T>() where T : Component
        {
            T t = Ui<T>();
            t.gameObject.SetActive(false);
            return t;
        }

        /// <summary>A prefab as Unity holds one: filled as Ui does but never active, so that it (as a prefab) runs no Awake.</summary>
        public static T Prefab<T>() where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            T c = go.AddComponent<T>();
            Fill(c, 0);
            return c;
        }

        static Component Build(Type type, string name, Transform parent, int depth, Action<Component> setup = null)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent);
            if (typeof(UIButton).IsAssignableFrom(type) || typeof(DaldanexButtonSimple).IsAssignableFrom(type)) go.AddComponent<BoxCollider>();
            Component c = go.AddComponent(type);
            Fill(c, depth);
            setup?.Invoke(c);
            go.SetActive(true);
            return c;
        }

        static void Fill(Component c, int depth)
        {
            if (depth > 4) return;
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(c) != null && !(f.GetValue(c) is Array a && a.Length == 0)) continue;
                if (f.GetCustomAttribute<HideInInspector>() != null) continue;
                bool prefab = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
                Transform parent = prefab ? null : c.transform;
                if (f.FieldType == typeof(GameObject))
                {
                    GameObject child = new GameObject(f.Name);
                    child.transform.SetParent(c.transform);
                    f.SetValue(c, child);
                }
                else if (Buildable(f.FieldType) && !prefab && c.GetComponent(f.FieldType) != null && c.GetComponent(f.FieldType) != c)
                {
                    // one the component requires on its own object
                    f.SetValue(c, c.GetComponent(f.FieldType));
                }
                else if (Buildable(f.FieldType))
                {
                    Component child = Build(f.FieldType, f.Name, parent, depth + 1);
                    if (prefab) child.gameObject.SetActive(false);
                    f.SetValue(c, child);
                }
                else if (f.FieldType == typeof(GameObject[]))
                {
                    var items = new GameObject[3];
                    for (int i = 0; i < 3; i++) (items[i] = new GameObject(f.Name + i)).transform.SetParent(c.transform);
                    f.SetValue(c, items);
                }
                else if (f.FieldType.IsArray && Buildable(f.FieldType.GetElementType()))
                {
                    Array items = Array.CreateInstance(f.FieldType.GetElementType(), 3);
                    for (int i = 0; i < 3; i++) items.SetValue(Build(f.FieldType.GetElementType(), f.Name + i, c.transform, depth + 1), i);
                    f.SetValue(c, items);
                }
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && Buildable(f.FieldType.GetGenericArguments()[0]))
                {
                    var items = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
                    for (int i = 0; i < 3; i++) items.Add(Build(f.FieldType.GetGenericArguments()[0], f.Name + i, c.transform, depth + 1));
                    f.SetValue(c, items);
                }
            }
        }

        static bool Buildable(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Transform) && t != typeof(RectTransform)
                && t != typeof(GameRoot) && !typeof(GameSystem).IsAssignableFrom(t) && t != typeof(Camera) && t != typeof(UICamera);
        }

        /// <summary>The player holds count of the item, in the server's record and in its own (as the login hands it over).</summary>
        public void Hold(int item, int count)
        {
            PuzzleWorld.Bag[item] = (uint)count;
            Record.Bag.UpdateItem(item, count);
        }

        /// <summary>The player owns the pet, in the server's record and in its own.</summary>
        public void HoldPet(int pet)
        {
            PuzzleWorld.Pets.Add(new csproto.CSGamePetInfo { id = (uint)pet });
            Record.Bag.Pets.Add(new ObjPet { ID = pet });
        }

        /// <summary>A click on the widget, as NGUI sends it.</summary>
        public static void Click(Component widget)
        {
            widget.gameObject.SendMessage("OnClick");
        }

        public void Dispose()
        {
            GameSystem.NetSys.Connection.Disconnect();
            Server.Dispose();
        }
    }
}
