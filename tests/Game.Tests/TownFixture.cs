using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Tests
{
    /// <summary>
    /// The town as the program joins it: the event system (GameRoot in its root state), the save in a temp folder,
    /// and the main home entered, whose scenes (the map and the main home panels) the host's stand-in fills.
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
                try { saved = EncryptedFile.Load<ObjPlayer>(GameSaver.m_savePath); }
                catch (Exception) { System.Threading.Thread.Sleep(10); }
            }
            if (edit != null)
            {
                edit(saved);
                EncryptedFile.Save(saved, GameSaver.m_savePath);
            }
            Boot(Application.persistentDataPath);
            Start();
        }

        /// <summary>A fresh engine and event system with the host's stand-in for the scenes, and the save file in a new temp folder.</summary>
        public static void Boot(string folder = null)
        {
            Fresh.Game(folder);
            SceneStandIn.Install();
            var root = new GameObject("GameRoot").AddComponent<GameRoot>();
            root.m_startState = EGameStateType.Root;
            EngineLoop.Step();
        }

        /// <summary>Enters the main home as the login does: MainHomeSys loads the save (a first run makes a new town) and
        /// the town's scenes, where TT2AppController starts the town on it.</summary>
        public static TT2ControlCenter Start()
        {
            GameRoot.SwitchToState(EGameStateType.MainHome);
            EngineLoop.RunUntil(() => Center != null && !SceneManager.GetSceneByName("LoadingScene").IsValid(), 300);
            return Center;
        }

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
            list.m_prefab = (T)SceneStandIn.Child(list, "prefab", typeof(T), 3);
        }

        /// <summary>Gives a list's or panel's inspector list one more item of its own.</summary>
        public static T Item<T>(Component owner, string name) where T : Component
        {
            return (T)SceneStandIn.Child(owner, name, typeof(T), 3);
        }

        public static void Prefab<T>(TT2Grid grid) where T : UIPrefab
        {
            grid.m_prefab = (T)SceneStandIn.Child(grid, "prefab", typeof(T), 3);
        }
    }
}
