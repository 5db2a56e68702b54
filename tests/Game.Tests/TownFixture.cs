using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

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

        /// <summary>Skips the tutorial with its first dialog's second option: every step done, every feature open.</summary>
        public static void SkipTutorial()
        {
            Shown<Popout_Teacher>().m_option2Btn.onClick.Invoke();
            EngineLoop.Run(30);
        }

        /// <summary>Buys the shop's card of a building onto a cell, as dropping the card there does.</summary>
        public static bool Buy(int buildingId, int x, int z)
        {
            ObjBuildingCard card = Recoder.m_buildingShop.m_objBuildingCards.Find(c => c.m_buildingID == buildingId);
            return Center.BuyBuilding(card, new CellPosition(x, z));
        }

        /// <summary>
        /// Ends the session as the autosave does (the save written on its own thread), lets <paramref name="edit"/>
        /// change the saved record (e.g. time passing while away), and starts the town again from the file.
        /// </summary>
        public static void Restart(Action<ObjPlayer> edit = null)
        {
            Singleton<GameSaver>.Instance.SaveToMemory();
            Singleton<GameSaver>.Instance.SaveToFile();
            ObjPlayer saved = null;
            for (int i = 0; i < 500 && saved == null; i++)
            {
                try { saved = XXXX.Load<ObjPlayer>(GameSaver.m_savePath); }
                catch (Exception) { System.Threading.Thread.Sleep(10); }
            }
            if (edit != null)
            {
                edit(saved);
                XXXX.Save(saved, GameSaver.m_savePath);
            }
            Boot(Application.persistentDataPath);
            Start();
        }

        /// <summary>A fresh engine and event system, and the save file in a new temp folder.</summary>
        public static void Boot(string folder = null)
        {
            Fresh.Game(folder);
            var root = new GameObject("GameRoot").AddComponent<GameRoot>();
            root.m_startState = EGameStateType.Root;
            EngineLoop.Step();
        }

        /// <summary>Loads the save (a first run makes a new town) and starts the town on it.</summary>
        public static TT2ControlCenter Start()
        {
            Singleton<GameSaver>.Instance.Load();
            s_prefabs = new GameObject("Prefabs").transform;
            s_prefabs.gameObject.SetActive(false);
            var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var ui = Scene<TT2UIController>("MainHome_3");
            ui.gameObject.AddComponent<Canvas>().worldCamera = camera;
            // the panels InitSelf takes from TT2UIController are left to it
            var center = Scene<TT2ControlCenter>("TT2Map", "m_uiController", "m_char", "m_follow3DUI", "m_businessman", "m_uiMapAreaMgr",
                "m_bottomController", "m_popoutMgr", "m_teacherMgr");
            // grids and lists whose prefab field is typed by the base UIPrefab get the item their panel makes
            Prefab<UIOrderGridItem>(ui.m_businessman.m_grid);
            // each popout slot holds its popout's prefab
            PopoutResources res = ui.m_popoutMgr.m_popoutResources;
            foreach (FieldInfo f in typeof(PopoutResources).GetFields())
                if (f.GetValue(res) is PopoutResData data && s_popouts.TryGetValue(data.m_popoutType, out Type type))
                {
                    data.m_prefab = (PopoutBase)Child(res, type.Name + " prefab", type, 4);
                }
            var app = center.gameObject.AddComponent<TT2AppController>();
            app.m_centorCenter = center;
            ui.gameObject.SetActive(true);
            center.gameObject.SetActive(true);
            app.InitRoot();
            return center;
        }

        static readonly System.Collections.Generic.Dictionary<EPopoutType, Type> s_popouts = new System.Collections.Generic.Dictionary<EPopoutType, Type>
        {
            { EPopoutType.Bag, typeof(Popout_Bag) }, { EPopoutType.Briefcase, typeof(Popout_Briefcase) },
            { EPopoutType.Briefcase_Reward, typeof(Popout_Briefcase_Reward) }, { EPopoutType.Briefcase_BuildingLevelUp, typeof(Popout_BuildingLevelUp) },
            { EPopoutType.CompleteOrder, typeof(Popout_Businessman) }, { EPopoutType.OfflineReward, typeof(Popout_Offline) },
            { EPopoutType.CityInfo, typeof(Popout_AllInfo) }, { EPopoutType.CharLevelUp, typeof(Popout_LevelUp) },
            { EPopoutType.CombinateLevelUp, typeof(Popout_CombinateBuildingLevelUp) }, { EPopoutType.CharRandomEvent, typeof(Popout_Dialog) },
            { EPopoutType.BusinessmanRefresh_WatchAd, typeof(Popout_BusinessmanWatchAd) }, { EPopoutType.Research, typeof(Popout_Research) },
            { EPopoutType.BusinessmanUpgrade, typeof(Popout_BusinessmanUpgrade) }, { EPopoutType.About, typeof(Popout_About) },
            { EPopoutType.Combination, typeof(Popout_Combination) }, { EPopoutType.BusinessmanRefresh_WatchAd_Refresh, typeof(Popout_BusinessmanWatchAd_NoEnoughItem) },
            { EPopoutType.Market, typeof(Popout_MarketInterface) }, { EPopoutType.UnlockMapArea, typeof(Popout_UnlockMapArea) },
            { EPopoutType.AskDialog, typeof(Popout_AskDialog) }, { EPopoutType.TeacherMission, typeof(Popout_TeacherMission) },
            { EPopoutType.ContinueMission, typeof(Popout_ContinueMission) }, { EPopoutType.LuckyDraw, typeof(UIDrawPrize) },
            { EPopoutType.LuckyDrawReward, typeof(Popout_LuckyDrawReward) }, { EPopoutType.LuckyDrawAd, typeof(Popout_LuckyDrawAdTips) },
            { EPopoutType.RemoveRandomBuildingAd, typeof(Popout_RemoveRandomBuildingAd) }, { EPopoutType.LandUnlock, typeof(Popout_LandUnlock) },
            { EPopoutType.DiamondBuildings, typeof(Popout_DiamondShop) }, { EPopoutType.BuyDiamond, typeof(Popout_BuyDiamond) },
            { EPopoutType.Tips, typeof(Popout_Tips) }, { EPopoutType.Teach_Dialog, typeof(Popout_Teacher) },
            { EPopoutType.SkillStart, typeof(Popout_SkillStart) }, { EPopoutType.ObsInfo, typeof(Popout_Obstacle) },
            { EPopoutType.DailyMission, typeof(Popout_DailyMission) },
        };

        /// <summary>The popout of the type that PopoutMgr shows (the one made from its prefab), or null.</summary>
        public static T Shown<T>() where T : PopoutBase
        {
            T shown = null;
            EngineLoop.RunUntil(() =>
            {
                shown = UnityEngine.Object.FindObjectOfType<T>();
                return shown != null;
            }, 90);
            EngineLoop.Run(2);  // its Start
            return shown;
        }

        /// <summary>Asks PopoutMgr for a popout, as the town's buttons do, and gives the one shown.</summary>
        public static T Show<T>(ShowPopout_HandlerEventArgs args) where T : PopoutBase
        {
            GameSystem.EventMgr.TriggerEvent(args);
            return Shown<T>();
        }

        /// <summary>The prefab PopoutMgr makes a popout of the type from (to give it what its prefab holds).</summary>
        public static T PopoutPrefab<T>(EPopoutType type) where T : PopoutBase
        {
            return (T)Center.m_uiController.m_popoutMgr.m_popoutResources.GetPopoutResData(type).m_prefab;
        }

        /// <summary>Gives a scroll list the item prefab its panel makes.</summary>
        public static void Prefab<T>(TT2ScrollRect list) where T : UIPrefab
        {
            list.m_prefab = (T)Child(list, "prefab", typeof(T), 3);
        }

        /// <summary>Gives a list's or panel's inspector list one more item of its own.</summary>
        public static T Item<T>(Component owner, string name) where T : Component
        {
            return (T)Child(owner, name, typeof(T), 3);
        }

        public static void Prefab<T>(TT2Grid grid) where T : UIPrefab
        {
            grid.m_prefab = (T)Child(grid, "prefab", typeof(T), 3);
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

        /// <summary>
        /// Fills what Unity's serialization gives a scene object: each unset serialized reference points at a new
        /// child object of its type (a prefab reference at one among the prefabs), serializable class fields hold
        /// an instance filled the same way, lists and arrays are made, curves have keys, clips and materials exist.
        /// </summary>
        static void Wire(Component c, int depth, params string[] unset)
        {
            Fill(c, c, depth, unset);
            // a panel's Animation holds the panel's clips, as in the editor
            foreach (FieldInfo f in AllFields(c.GetType()))
                if (f.FieldType == typeof(Animation) && f.GetValue(c) is Animation anim && anim)
                    foreach (FieldInfo clip in AllFields(c.GetType()))
                        if (clip.FieldType == typeof(AnimationClip) && clip.GetValue(c) is AnimationClip ac && anim.GetClip(ac.name) == null)
                            anim.AddClip(ac, ac.name);
        }

        static void Fill(object target, Component host, int depth, string[] unset)
        {
            foreach (FieldInfo f in AllFields(target.GetType()))
            {
                if (f.IsInitOnly || Array.IndexOf(unset, f.Name) >= 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    || f.IsDefined(typeof(NonSerializedAttribute), false))
                    continue;
                object value = f.GetValue(target);
                Type ft = f.FieldType;
                if (value != null && !(value is UnityEngine.Object o && !o))
                    continue;
                if (ft == typeof(string)) f.SetValue(target, "");
                else if (ft == typeof(AnimationClip)) f.SetValue(target, new AnimationClip { name = f.Name, length = 0.5f });
                else if (ft == typeof(AnimationCurve)) f.SetValue(target, new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.3f, 1)));
                else if (ft == typeof(Material)) f.SetValue(target, new Material(Shader.Find("UI/Default")) { name = f.Name });
                else if (ft.IsArray && Referable(ft.GetElementType()) && depth > 0)
                {
                    Array a = Array.CreateInstance(ft.GetElementType(), 1);
                    a.SetValue(Child(host, f.Name + "[0]", ft.GetElementType(), depth - 1), 0);
                    f.SetValue(target, a);
                }
                else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                else if (typeof(IList).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(target, Activator.CreateInstance(ft));
                // the widget kit's widgets use the NGUI component on their own object
                else if (host is VeldaDexBase && target == (object)host && ft.Assembly == typeof(UIButton).Assembly && typeof(Component).IsAssignableFrom(ft))
                    f.SetValue(target, host.GetComponent(ft) ?? host.gameObject.AddComponent(ft));
                else if (Referable(ft) && depth > 0)
                    f.SetValue(target, Child(host, f.Name, ft, depth - 1));
                // a list's item prefab typed by the base UIPrefab: an item that shows nothing, unless the test sets one
                else if (ft == typeof(UIPrefab) && depth > 0)
                    f.SetValue(target, Child(host, f.Name + " prefab", typeof(UICombinationAdd), depth - 1));
                else if (ft.IsClass && ft.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(ft) && ft.Assembly == typeof(TT2ControlCenter).Assembly
                         && ft.GetConstructor(Type.EmptyTypes) != null && depth > 0)
                {
                    object inner = Activator.CreateInstance(ft);
                    Fill(inner, host, depth - 1, unset);
                    f.SetValue(target, inner);
                }
            }
        }

        static System.Collections.Generic.IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsStatic) yield return f;
        }

        static bool Referable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        /// <summary>Where prefabs lie: an inactive object, as assets are out of the scene (their copies are active).</summary>
        static Transform s_prefabs;

        static object Child(Component parent, string name, Type type, int depth)
        {
            var go = new GameObject(name);
            go.SetActive(false);   // awoken once its references are set, as a scene's objects are
            if (parent.transform is RectTransform || name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0) go.AddComponent<RectTransform>();
            go.transform.SetParent(name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0 ? s_prefabs : parent.transform, false);
            if (type == typeof(GameObject) || type == typeof(Transform))
            {
                go.SetActive(true);
                return type == typeof(GameObject) ? (object)go : go.transform;
            }
            Component c = go.GetComponent(type) ?? go.AddComponent(type);
            // an Animation plays the clip it was given in the editor
            if (c is Animation anim) anim.clip = new AnimationClip { name = name, length = 0.5f };
            if (c is Slider slider)
            {
                slider.fillRect = new GameObject("Fill", typeof(RectTransform)).GetComponent<RectTransform>();
                slider.handleRect = new GameObject("Handle", typeof(RectTransform)).GetComponent<RectTransform>();
                slider.fillRect.SetParent(go.transform, false);
                slider.handleRect.SetParent(go.transform, false);
            }
            if (c is Image image) image.material = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
            // the engine's and the UI kits' own components keep their defaults
            if (c != null && type.Assembly == typeof(TT2ControlCenter).Assembly) Wire(c, depth);
            go.SetActive(true);
            return c;
        }
    }
}
