using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The town as the program joins it, built the way its scenes would hold it (scenes are empty in the
    /// engine stand-in): the event system (GameRoot in its root state), the save in a temp folder, the map
    /// (TT2ControlCenter) and the main home panels (TT2UIController), every inspector reference of theirs
    /// pointing at an object of its type, started by TT2ControlCenter.InitSelf as MainHomeSys does through
    /// TT2AppController.
    /// </summary>
    static class Town
    {
        public static TT2ControlCenter Center { get { return TT2ControlCenter.Instance; } }
        public static ObjPlayer Recoder { get { return Singleton<GameSaver>.Instance.Recoder; } }
        public static MapData Map { get { return TT2ControlCenter.Instance.m_mapData; } }

        public const int Gold = 220001, Exp = 220002, Diamond = 220003, Wood = 230001, Briefcase = 210001;
        public const int House1 = 100101, House2 = 100102, House3 = 100103, Sawmill1 = 100201, Rubble1 = 100301, Wasteland = 100900;

        public static double Count(int itemId) { return Recoder.m_bag.GetItemCount(itemId); }
        public static BuildingData_Base At(int x, int z) { return Map.GetBuildingData(new CellPosition(x, z)); }
        public static int IdAt(int x, int z) { return At(x, z).m_BUILDING_DATA.m_prefabId; }

        /// <summary>Ends the tutorial as its first dialog's "skip" option does: every step done, every feature open.</summary>
        public static void SkipTutorial()
        {
            Center.m_teacherMgr.EndTeacher(Center.m_teacherMgr.m_TEACHER, -1);
        }

        /// <summary>Buys the shop's card of a building onto a cell, as dropping the card there does.</summary>
        public static bool Buy(int buildingId, int x, int z)
        {
            ObjBuildingCard card = Recoder.m_buildingShop.m_objBuildingCards.Find(c => c.m_buildingID == buildingId);
            return Center.BuyBuilding(card, new CellPosition(x, z));
        }

        /// <summary>A fresh engine and event system, and the save file in a new temp folder.</summary>
        public static void Boot(string folder = null)
        {
            Application.persistentDataPath = folder ?? Directory.CreateTempSubdirectory().FullName;
            EngineLoop.Reset();
            var root = new GameObject("GameRoot").AddComponent<GameRoot>();
            root.m_startState = EGameStateType.Root;
            EngineLoop.Step();
            GameSaver.m_savePath = Application.persistentDataPath + "/" + GameSaver.g_identifier;
            // the program loads once; a test process starts many towns, each from its own save or none
            typeof(GameSaver).GetProperty("Recoder").SetValue(Singleton<GameSaver>.Instance, null);
        }

        /// <summary>Loads the save (a first run makes a new town) and starts the town on it.</summary>
        public static TT2ControlCenter Start()
        {
            Singleton<GameSaver>.Instance.Load();
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var ui = Scene<TT2UIController>("MainHome_3");
            ui.gameObject.AddComponent<Canvas>().worldCamera = camera;
            // the panels InitSelf takes from TT2UIController are left to it
            var center = Scene<TT2ControlCenter>("TT2Map", "m_uiController", "m_char", "m_follow3DUI", "m_businessman", "m_uiMapAreaMgr",
                "m_bottomController", "m_popoutMgr", "m_teacherMgr");
            // grids and lists whose prefab field is typed by the base UIPrefab get the item their panel makes
            Prefab<UIOrderGridItem>(ui.m_businessman.m_grid);
            var app = center.gameObject.AddComponent<TT2AppController>();
            app.m_centorCenter = center;
            ui.gameObject.SetActive(true);
            center.gameObject.SetActive(true);
            app.InitRoot();
            return center;
        }

        static void Prefab<T>(TT2Grid grid) where T : UIPrefab
        {
            var item = (T)Child(grid, "prefab", typeof(T), 3);
            item.gameObject.SetActive(false);
            grid.m_prefab = item;
        }

        static T Scene<T>(string name, params string[] unset) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (typeof(T) == typeof(TT2UIController)) go.AddComponent<RectTransform>();
            T c = go.AddComponent<T>();
            Wire(c, 6, unset);
            return c;
        }

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Points each unset serialized reference of the component at a new child object of its type.</summary>
        static void Wire(Component c, int depth, params string[] unset)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsStatic || f.IsInitOnly || Array.IndexOf(unset, f.Name) >= 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    object value = f.GetValue(c);
                    Type ft = f.FieldType;
                    if (value == null || (value is UnityEngine.Object o && !o))
                    {
                        if (ft == typeof(string)) f.SetValue(c, "");
                        else if (ft == typeof(AnimationClip)) f.SetValue(c, new AnimationClip { name = f.Name, length = 0.5f });
                        else if (ft == typeof(AnimationCurve)) f.SetValue(c, new AnimationCurve());
                        else if (ft.IsArray && Referable(ft.GetElementType()) && depth > 0)
                        {
                            Array a = Array.CreateInstance(ft.GetElementType(), 1);
                            a.SetValue(Child(c, f.Name + "[0]", ft.GetElementType(), depth - 1), 0);
                            f.SetValue(c, a);
                        }
                        else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (typeof(IList).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                            f.SetValue(c, Activator.CreateInstance(ft));
                        else if (Referable(ft) && depth > 0)
                            f.SetValue(c, Child(c, f.Name, ft, depth - 1));
                    }
                }
            }
            // a panel's Animation holds the panel's clips, as in the editor
            foreach (FieldInfo f in AllFields(c.GetType()))
                if (f.FieldType == typeof(Animation) && f.GetValue(c) is Animation anim && anim)
                    foreach (FieldInfo clip in AllFields(c.GetType()))
                        if (clip.FieldType == typeof(AnimationClip) && clip.GetValue(c) is AnimationClip ac && anim.GetClip(ac.name) == null)
                        {
                            anim.AddClip(ac, ac.name);
                            if (anim.clip == null) anim.clip = ac;
                        }
        }

        static System.Collections.Generic.IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsStatic) yield return f;
        }

        static bool Referable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static object Child(Component parent, string name, Type type, int depth)
        {
            var go = new GameObject(name);
            if (parent.transform is RectTransform) go.AddComponent<RectTransform>();
            go.transform.SetParent(parent.transform, false);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            Component c = go.GetComponent(type) ?? go.AddComponent(type);
            // an Animation plays the clip it was given in the editor
            if (c is Animation anim) anim.clip = new AnimationClip { name = name, length = 0.5f };
            // the engine's and the UI kits' own components keep their defaults
            if (c != null && type.Assembly == typeof(TT2ControlCenter).Assembly) Wire(c, depth);
            return c;
        }
    }
}
