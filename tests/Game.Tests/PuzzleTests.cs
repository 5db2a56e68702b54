/*
 * Runs the story level, map editor, level map and home shelf flows of the puzzle game against a
 * StandInServer, advancing the engine frame by frame through EngineLoop. StartGame boots GameRoot,
 * loads a save and registers prefabs under the resource paths levels load; when a server is given,
 * it also connects to it. Loaded scenes are empty, so each test that loads scenes hooks
 * OnBattleScenes to SceneManager.sceneLoaded, and the hook builds each scene's screens by name.
 * Screen makes a component on an inactive object, lets the caller link it to screens made before,
 * fills the remaining references by reflection and then activates it. Every hook is removed in a
 * finally block so it does not reach later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The code-puzzle version: its systems run under GameRoot; the scenes they load are empty here, so each test
    /// puts in the screens the scenes would hold, and stands in the prefabs (pet, tiles) the levels are built from.
    /// </summary>
    public class PuzzleTests
    {
        /// <summary>
        /// The chapter's first level, as the level map test shows: entered directly in the first
        /// test and completed with two stars in the level map and shelf tests.
        /// </summary>
        const int Level = 8000001;

        /// <summary>A screen component as a scene holds it: its object references (widgets, child objects,
        /// prefabs) filled with objects of their own, two levels down.</summary>
        static T Screen<T>(string name, Transform parent = null, Action<T> links = null) where T : Component
        {
            // Wraps the untyped overload, casting the component back for the typed links callback.
            return (T)Screen(typeof(T), name, parent, c => links?.Invoke((T)c));
        }

        /// <summary>links sets the references to screens made before, which are not filled anew.</summary>
        static Component Screen(Type type, string name, Transform parent, Action<Component> links = null)
        {
            // The object starts inactive so the component's Awake and OnEnable run only at
            // SetActive(true), after links and Fill have set its references.
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent);
            Component screen = go.AddComponent(type);
            // links runs before Fill, so the references it sets are already non-null and Fill
            // keeps them instead of making new objects.
            links?.Invoke(screen);
            // Depth 4: the screen's own references are filled, and components made for them are
            // filled in turn, down to the fourth level.
            Fill(screen, 4);
            go.SetActive(true);
            return screen;
        }

        static void Fill(Component owner, int depth)
        {
            // Walks the class and its base classes only while they belong to the game's assembly,
            // so engine and widget-kit bases are left alone; DeclaredOnly keeps a field from being
            // seen twice.
            for (Type t = owner.GetType(); t != null && t.Assembly == typeof(GameRoot).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only fields Unity would serialize are filled: public ones or private ones
                    // marked SerializeField, and never one marked HideInInspector.
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetCustomAttribute<HideInInspector>() != null) continue;
                    // Keeps any value already set. A destroyed Unity object reads as null through
                    // its overloaded ==, so such a field is filled again; value-type fields box to
                    // non-null and are always skipped.
                    if (f.GetValue(owner) != null && !(f.GetValue(owner) is UnityEngine.Object o && o == null)) continue;
                    // serialized lists come empty, not null
                    if (f.FieldType.IsArray) { f.SetValue(owner, Array.CreateInstance(f.FieldType.GetElementType(), 0)); continue; }
                    if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(owner, Activator.CreateInstance(f.FieldType)); continue; }
                    // Any render target gets a new 128 by 128 texture with a 16-bit depth buffer.
                    if (f.FieldType == typeof(RenderTexture)) { f.SetValue(owner, new RenderTexture(128, 128, 16)); continue; }
                    // a screen's reference to the screen it belongs to
                    Component up = typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(GameRoot).Assembly
                        ? Ancestor(owner.transform.parent, f.FieldType) : null;
                    // The search starts at the owner's parent, so a nested screen gets the
                    // enclosing screen of that type; with no such ancestor the field falls through
                    // and gets a new object below.
                    if (up != null) { f.SetValue(owner, up); continue; }
                    // Every other reference gets a new child object named after the field; if the
                    // field's type can't be made (an abstract game type, or not a Unity object)
                    // the child is destroyed and the field stays null.
                    var child = new GameObject(f.Name);
                    child.transform.SetParent(owner.transform);
                    if (f.FieldType == typeof(GameObject))
                    {
                        // a prefab of buttons: an icon that is clicked
                        if (f.Name.EndsWith("ButtonPrefab")) { child.AddComponent<UITexture>(); child.AddComponent<UIButton>(); }
                        f.SetValue(owner, child);
                    }
                    else if (f.FieldType == typeof(Transform)) f.SetValue(owner, child.transform);
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && Concrete(f.FieldType) != null)
                    {
                        // The component's own references are filled one level less deep, so at
                        // depth 1 they stay unset.
                        Component c = child.AddComponent(Concrete(f.FieldType));
                        f.SetValue(owner, c);
                        if (depth > 1) Fill(c, depth - 1);
                    }
                    else UnityEngine.Object.Destroy(child);
                }
            }
        }

        /// <summary>
        /// Returns the first component of the type on t or any parent, nearest first, or null when
        /// t is null or no object in the chain has one.
        /// </summary>
        static Component Ancestor(Transform t, Type type)
        {
            for (; t != null; t = t.parent)
            {
                Component c = t.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>The type itself, or for an abstract one of the widget kit (a tweener) the first kind of it.</summary>
        static Type Concrete(Type type)
        {
            // Abstract game types yield null, so Fill leaves such fields unset; for library types
            // the first concrete subtype in the assembly's type order is taken.
            if (!type.IsAbstract) return type;
            if (type.Assembly == typeof(GameRoot).Assembly) return null;
            foreach (Type t in type.Assembly.GetTypes())
                if (!t.IsAbstract && type.IsAssignableFrom(t)) return t;
            return null;
        }

        /// <summary>
        /// Sets a field by name, public or private, on the owner's runtime type, for links the
        /// scenes need on private fields; an unknown name makes GetField return null and the call
        /// throw.
        /// </summary>
        static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
        }

        /// <summary>A clean engine and game with a new save, GameRoot up in its root state, and the puzzle's prefabs
        /// stood in; the network connected to the server when one is given.</summary>
        static void StartGame(StandInServer server = null)
        {
            // Boots through StartTests and points GameRoot at its root state, so each test raises
            // an event or switches state to reach the screen it wants.
            GameRoot root = StartTests.Boot(false);
            root.m_startState = EGameStateType.Root;
            // Loads the save whose Recoder the tests read and change.
            Singleton<GameSaver>.Instance.Load();

            // Prefabs are registered under the resource paths levels load: two tiles, a treasure
            // whose child lid has an Animator, an opening effect with a ParticleSystem, and the
            // bird pet.
            Resources.AddAssetStandIn("Prefabs/Tiles/t_grass", new GameObject("t_grass"));
            Resources.AddAssetStandIn("Prefabs/Tiles/t_flower", new GameObject("t_flower"));
            var treasure = new GameObject("treasure");
            new GameObject("lid").AddComponent<Animator>().transform.SetParent(treasure.transform);
            Resources.AddAssetStandIn("Prefabs/Behaviors/treasure", treasure);
            var fx = new GameObject("fx_treasure_open");
            new GameObject("particles").AddComponent<ParticleSystem>().transform.SetParent(fx.transform);
            Resources.AddAssetStandIn("Prefabs/Fx/fx_treasure_open", fx);
            var pet = new GameObject("p_bird2");
            // The pet stays inactive while its controller, animation and four 0.5-second clips are
            // set up; Fill(bird, 1) then gives its other references objects without going deeper.
            pet.SetActive(false);
            PlayerController bird = pet.AddComponent<PlayerController>();
            bird.m_petAnim = pet.AddComponent<Animation>();
            foreach (string clip in new[] { "run", "win", "fail", "rest" })
                bird.m_petAnim.AddClip(new AnimationClip { name = clip, length = 0.5f }, clip);
            bird.m_runClipName = "run"; bird.m_winClipName = "win"; bird.m_failClipName = "fail"; bird.m_restClipName = "rest";
            Fill(bird, 1);
            pet.SetActive(true);
            Resources.AddAssetStandIn("Prefabs/Pets/p_bird2", pet);
            // One frame so the booted systems run before the test continues.
            EngineLoop.Step();
            // Without a server the game stays offline; in this file only the home shelf test
            // starts it that way.
            if (server == null) return;
            // Resets PuzzleWorld before connecting; the upload test later reads its CustomMaps.
            PuzzleWorld.Reset();
            // paced so that the server answers within the frames the waits below allow
            EngineLoop.FrameSleepMilliseconds = 5;
            bool connected = false;
            // The callback flags success on any status it gets; the wait allows 300 frames, at
            // least 1.5 s at 5 ms each.
            GameSystem.NetSys.ConnectServer("127.0.0.1", server.Port, status => connected = true);
            Assert.True(EngineLoop.RunUntil(() => connected, 300));
        }

        /// <summary>What the battle scenes hold: the level scene a map root and the pet's parent, the battle UI scene
        /// its panels, the share scene its screen.</summary>
        static void OnBattleScenes(Scene scene, LoadSceneMode mode)
        {
            // Scenes are told apart only by name; a scene not listed here loads with nothing
            // added.
            if (scene.name == "Battle1-1")
            {
                // The level scene gets a Map-tagged root, a Control object and two MainCamera
                // cameras, the editor's inactive, which CameraSwitch is linked to.
                new GameObject("Map") { tag = "Map" };
                new GameObject("Control");
                Camera camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                Camera editorCamera = new GameObject("EditorCamera") { tag = "MainCamera" }.AddComponent<Camera>();
                editorCamera.gameObject.SetActive(false);
                Screen<CameraSwitch>("CameraSwitch", null, c => { c.m_allBattleCameras = new[] { camera }; c.m_editorCamera = editorCamera; });
            }
            else if (scene.name == "Battle")
            {
                // Screens are made in an order that lets each link to earlier ones: the action
                // list before the battle UI that points at it, and the battle UI before the
                // drag-and-drop manager, which takes the run list Fill made for it.
                Transform root = new GameObject("UI Root").AddComponent<UIRoot>().transform;
                UIActionListPanel actionList = Screen<UIActionListPanel>("UIActionListPanel", root);
                DaldanexTabSimple tabs = actionList.m_actionTypeTab;
                // The tab bar gets a tab template and a content panel under it, and the content's
                // private grid array is set to one UIGrid, since Fill would leave it empty.
                tabs.m_tabPrefab = Screen<UIActionTypeTab>("tab", tabs.transform);
                var content = Screen<UIActionTypeContent>("content", tabs.transform);
                Set(content, "m_actionButtonGrids", new[] { new GameObject("grid").AddComponent<UIGrid>() });
                tabs.m_content = content.gameObject;
                UIAnswer answer = Screen<UIAnswer>("UIAnswer", root);
                UIInitilize initilize = Screen<UIInitilize>("UIInitilize", root);
                UIToolPanel tools = Screen<UIToolPanel>("UIToolPanel", root);
                UIConditionPanel conditions = Screen<UIConditionPanel>("UIConditionPanel", root);
                // Links set here keep Fill from making a second action list, answer panel and
                // initialize panel inside UIBattle.
                UIBattle battle = Screen<UIBattle>("UIBattle", root, b => { b.m_actionList = actionList; b.m_uiAnswer = answer; b.m_uiInitilize = initilize; });
                var emptyBox = new GameObject("emptyBox");
                emptyBox.AddComponent<UIWidget>();
                // DragDropManager's references are private, so Set assigns them by name before the
                // object wakes.
                Screen<DragDropManager>("DragDropManager", root, m =>
                {
                    Set(m, "m_runList", battle.m_runList);
                    Set(m, "m_answerManager", answer);
                    Set(m, "m_toolSelectionPanel", tools);
                    Set(m, "m_conditionSelectionPanel", conditions);
                    Set(m, "m_emptyBoxObject", emptyBox);
                });
                Screen<UILock>("UILock", root);
                Screen<UIDialogue>("UIDialogue", root);
                Screen<TileClickShowMessage>("TileClickShowMessage", root);
            }
            else if (scene.name == "LevelMap")
            {
                Transform root = new GameObject("UI Root").AddComponent<UIRoot>().transform;
                Screen<UILevelMap>("UILevelMap", root);
                Screen<UILevelDetail>("UILevelDetail", root);
                Screen<UILevelReward>("UILevelReward", root);
                Screen<UICertificate>("UICertificate", root);
            }
            else if (scene.name == "LevelMap - Chapter1")
            {
                // The chapter map holds three level items, 1-1 to 1-3, each given three stars in
                // its m_stars list, which would otherwise stay empty.
                Screen<UILevelItems>("UILevelItems", null, items =>
                {
                    items.m_levelsPos = new GameObject("levels");
                    items.m_levelsPos.transform.SetParent(items.transform);
                    foreach (string name in new[] { "1-1", "1-2", "1-3" })
                        Screen<UILevelItem>(name, items.m_levelsPos.transform, item =>
                        {
                            for (int i = 0; i < 3; i++) item.m_stars.Add(Screen<UIStar>("star" + i, item.transform));
                        });
                });
            }
            else if (scene.name == "LevelCustom")
            {
                Transform root = new GameObject("UI Root").AddComponent<UIRoot>().transform;
                UIMapEditorControl control = Screen<UIMapEditorControl>("UIMapEditorControl", root);
                // The editor control is made first so the menu's m_control points at it.
                Screen<UIMapEditorMenu>("UIMapEditorMenu", root, m => m.m_control = control);
                Screen<UILevelCustom>("UILevelCustom", root);
            }
            else if (scene.name == "LevelCustom - Save")
            {
                Screen<UISaveMap>("UISaveMap");
            }
            else if (scene.name == "BattleSuccess")
            {
                Screen<UISuccess>("UISuccess");
            }
            else if (scene.name == "LevelCustom - BattleSuccess")
            {
                // The custom-level result screen gets its action count panel, whose scroll grid
                // has an item template, and a list of three result stars, all set before Fill
                // runs.
                Screen<UILevelCustomBattleSuccess>("UILevelCustomBattleSuccess", null, s =>
                {
                    s.m_actionCount = Screen<UILevelCustomActionCount>("actions", s.transform,
                        a => a.m_actionCount = Screen<DaldanexScrollGrid>("grid", a.transform, g => g.m_prefab = Screen<UILevelCustomActionCountItem>("item", g.transform)));
                    s.m_stars = new List<UIBattleStar> { Screen<UIBattleStar>("star1", s.transform), Screen<UIBattleStar>("star2", s.transform), Screen<UIBattleStar>("star3", s.transform) };
                });
            }
            else if (scene.name == "Share - Battle")
            {
                Screen<UIBattleShare>("UIBattleShare");
            }
        }

        /// <summary>Drags the code actions into the run list and presses Run.</summary>
        static void Run(UIBattle battle, params Type[] actions)
        {
            // Each action becomes a screen placed straight under the run list table, with a
            // BoxCollider added while still inactive; Run is then pressed by sending OnClick to
            // its button.
            foreach (Type action in actions)
                Screen(action, action.Name, battle.m_runList.m_runListTable.transform, item => item.gameObject.AddComponent<BoxCollider>());
            battle.m_runCodeBtn.m_runButton.gameObject.SendMessage("OnClick");
        }

        [Fact]
        public void MainLineLevelLoadsFromItsFile_OneStepForwardFails_TwoReachTheTreasureAndThePassBringsItsRewards()
        {
            using (var server = new StandInServer(0))
            {
                StartGame(server);
                SceneManager.sceneLoaded += OnBattleScenes;
                try
                {
                    // Enters the level by event; the wait needs the story battle state plus both
                    // the BattleController and the UIBattle the scene hook builds.
                    GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.EnterLevel, Level));
                    Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.StoryBattle
                        && UnityEngine.Object.FindObjectOfType<BattleController>() != null && UnityEngine.Object.FindObjectOfType<UIBattle>() != null, 300));
                    UIBattle battle = UnityEngine.Object.FindObjectOfType<UIBattle>();
                    EngineLoop.Run(10);

                    ObjPlayer player = Singleton<GameSaver>.Instance.Recoder;
                    ObjLevel level = player.FindLevelInChapter(player.CurChapter, Level);
                    // A single forward step falls short, so the level records one failure and
                    // stays incomplete.
                    Run(battle, typeof(UIForwardDragItem));
                    Assert.True(EngineLoop.RunUntil(() => level.FailCount == 1, 600));
                    Assert.False(level.Completed);

                    // Restarts the level, then places one more forward item after the one from the
                    // failed run.
                    GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIEvent_RestartGame));
                    Run(battle, typeof(UIForwardDragItem));
                    Assert.True(EngineLoop.RunUntil(() => level.Completed, 600));
                    Assert.Equal(3, level.Stars);
                    // The bag item arrives only with the server's answer, so it is waited for
                    // separately; the server must have received exactly one pass request with 3
                    // stars.
                    Assert.True(EngineLoop.RunUntil(() => player.FindItemInBag(2000001) != null, 300));
                    Assert.Equal(3u, server.Requests.OfType<csproto.CSReqPassStoryLevel>().Single().levelInfo.star);
                }
                finally
                {
                    // Removes the hook even when an assert fails.
                    SceneManager.sceneLoaded -= OnBattleScenes;
                }
            }
        }

        [Fact]
        public void MapEditorSavesACustomLevel_ItsTestRunWithThreeStarsLetsItBeUploaded()
        {
            using (var server = new StandInServer(0))
            {
                StartGame(server);
                SceneManager.sceneLoaded += OnBattleScenes;
                try
                {
                    // a map the player has laid out in the forest scene: a road from a start to an end
                    var map = new BattleMapController { MapID = string.Empty };
                    map.LoadLevelMapDataFile("MapDataInfo/Battle1-1");
                    map.MapData.MapName = "我的森林";
                    map.MapData.FileName = "MapData_0_test";
                    GameSystem.EventMgr.TriggerEvent(new GameEvent(EGameEventID.ShowEditorMenue, map));
                    UIMapEditorControl control = null;
                    // The condition assigns control as it checks it, and holds only once every
                    // tile in its map data has a root object and the save screen exists.
                    Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.LevelCustom
                        && (control = UnityEngine.Object.FindObjectOfType<UIMapEditorControl>()) != null
                        && control.m_mapData != null && control.m_mapData.m_tileList.TrueForAll(t => t.m_rootObj != null)
                        && UnityEngine.Object.FindObjectOfType<UISaveMap>() != null, 300));
                    EngineLoop.Step();

                    UIMapEditorMenu menu = UnityEngine.Object.FindObjectOfType<UIMapEditorMenu>();
                    // Save, then the save screen's confirm, each followed by one frame so the
                    // click is handled before the next step.
                    menu.m_save.gameObject.SendMessage("OnClick");
                    EngineLoop.Step();
                    UnityEngine.Object.FindObjectOfType<UISaveMap>().m_confirm.gameObject.SendMessage("OnClick");
                    EngineLoop.Step();

                    // The record is found by file name and must carry the name and the
                    // not-uploaded state; loading the file anew must give the same name, the scene
                    // id and as many tiles as the editor held.
                    ObjMap record = Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName("MapData_0_test");
                    Assert.Equal("我的森林", record.MapName);
                    Assert.Equal(MapDataState.NotUpload, record.State);
                    var saved = new BattleMapController();
                    Assert.True(saved.LoadCustomMapDataFile("MapData_0_test"));
                    Assert.Equal("我的森林", saved.MapName);
                    Assert.Equal(6000007, saved.SceneID);
                    Assert.Equal(control.m_mapData.m_tileList.Count, saved.MapData.Tiles.Count);

                    // the test run: two steps forward reach the end with three stars, which offers the upload
                    menu.m_checkRoad.gameObject.SendMessage("OnClick");
                    Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.EditorBattle && UnityEngine.Object.FindObjectOfType<UIBattle>() != null
                        && UnityEngine.Object.FindObjectOfType<UILevelCustomBattleSuccess>() != null, 300));
                    EngineLoop.Run(10);
                    Run(UnityEngine.Object.FindObjectOfType<UIBattle>(), typeof(UIForwardDragItem), typeof(UIForwardDragItem));
                    UILevelCustomBattleSuccess result = UnityEngine.Object.FindObjectOfType<UILevelCustomBattleSuccess>();
                    Assert.True(EngineLoop.RunUntil(() => result.m_upLoadBtn.gameObject.activeSelf, 600));

                    // Uploading reaches the StandInServer: the record turns HadUpLoad, and
                    // PuzzleWorld then holds a single custom map with 3 stars and this file name.
                    result.m_upLoadBtn.gameObject.SendMessage("OnClick");
                    Assert.True(EngineLoop.RunUntil(() => Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName("MapData_0_test").State == MapDataState.HadUpLoad, 300));
                    PuzzleWorld.CustomMap uploaded = Assert.Single(PuzzleWorld.CustomMaps);
                    Assert.Equal(3, uploaded.Info.stars);
                    Assert.Equal("MapData_0_test", uploaded.Map.FileName);
                }
                finally
                {
                    SceneManager.sceneLoaded -= OnBattleScenes;
                }
            }
        }

        [Fact]
        public void LevelMapShowsTheChapter_ItsStarsAndLocks_EachPassOpensTheNextLevelAndTheLastBringsTheCertificate()
        {
            using (var server = new StandInServer(0))
            {
                StartGame(server);
                ObjPlayer player = Singleton<GameSaver>.Instance.Recoder;
                // The first level starts completed with 2 stars, so the map shows two full stars
                // and the second level locked.
                player.FindLevelInChapter(player.CurChapter, Level).LevelCompleted(2);
                SceneManager.sceneLoaded += OnBattleScenes;
                try
                {
                    GameRoot.SwitchToState(EGameStateType.LevelMap);
                    Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.LevelMap
                        && UnityEngine.Object.FindObjectOfType<UILevelItem>() != null, 300));
                    EngineLoop.Run(5);

                    Assert.Equal("魔法森林", UnityEngine.Object.FindObjectOfType<UILevelMap>().m_titleLabel.Text);
                    UILevelItem[] items = UnityEngine.Object.FindObjectOfType<UILevelItems>().m_levelsPos.GetComponentsInChildren<UILevelItem>();
                    // Reads the first level's stars (full, full, empty), its selection mark and
                    // the second level's lock.
                    Assert.Equal(new[] { true, true, false }, items[0].m_stars.ConvertAll(star => star.m_full.gameObject.activeSelf));
                    Assert.True(items[0].m_selected.gameObject.activeSelf);
                    Assert.True(items[1].m_lock.gameObject.activeSelf);

                    // the second level wants three stars of the chapter, which has two
                    UIEventListener.Get(items[1].gameObject).onClick(items[1].gameObject);
                    Assert.Contains("1 颗星星", UnityEngine.Object.FindObjectOfType<UILevelMap>().m_tips.TipsText);

                    // the first level again for its third star, then each level the pass before opened; the third fills the chapter
                    CHAPTER_DATA chapter = DICT_CHAPTER.Para[player.CurChapter];
                    // Each pass opens an unlocked level's detail (checking the first one's text),
                    // enters it and wins with two forwards; the map is rebuilt afterwards, so
                    // items is read again.
                    for (int i = 0; i < 3; i++)
                    {
                        Assert.False(items[i].m_lock.gameObject.activeSelf);
                        UIEventListener.Get(items[i].gameObject).onClick(items[i].gameObject);
                        UILevelDetail detail = UnityEngine.Object.FindObjectOfType<UILevelDetail>();
                        if (i == 0) Assert.Equal("让小鸟走到宝箱", detail.m_detail.Text);
                        detail.m_enterBtn.gameObject.SendMessage("OnClick");
                        Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.StoryBattle
                            && UnityEngine.Object.FindObjectOfType<UIBattle>() != null && UnityEngine.Object.FindObjectOfType<UISuccess>() != null, 300));
                        // Entering from the detail must make this level the current one.
                        Assert.Equal(chapter.LEVELS[i], player.CurLevel);
                        EngineLoop.Run(10);
                        Run(UnityEngine.Object.FindObjectOfType<UIBattle>(), typeof(UIForwardDragItem), typeof(UIForwardDragItem));
                        UISuccess success = UnityEngine.Object.FindObjectOfType<UISuccess>();
                        // the server's answer is in (it unlocks the next level, the last brings the certificate)
                        Assert.True(EngineLoop.RunUntil(() => success.m_closeBtn.gameObject.activeSelf && (i < 2
                            ? player.FindLevelInChapter(chapter.ID, chapter.LEVELS[i + 1]).Unlocked : player.FindItemInBag(chapter.CER) != null), 600));
                        // Closing returns to the level map, which is waited for before the next
                        // level is clicked.
                        success.m_closeBtn.gameObject.SendMessage("OnClick");
                        Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.LevelMap
                            && UnityEngine.Object.FindObjectOfType<UILevelItem>() != null, 300));
                        EngineLoop.Run(5);
                        items = UnityEngine.Object.FindObjectOfType<UILevelItems>().m_levelsPos.GetComponentsInChildren<UILevelItem>();
                    }

                    // the pass's rewards show first, the certificate once they are closed
                    UICertificate certificate = UnityEngine.Object.FindObjectOfType<UICertificate>();
                    // The certificate's comment differs from this text until the reward panel is
                    // confirmed, and matches it right after.
                    Assert.NotEqual("魔法森林的星星你全拿到了", certificate.m_comment.Text);
                    UnityEngine.Object.FindObjectOfType<UILevelReward>().m_confirmBtn.gameObject.SendMessage("OnClick");
                    Assert.Equal("魔法森林的星星你全拿到了", certificate.m_comment.Text);
                }
                finally
                {
                    SceneManager.sceneLoaded -= OnBattleScenes;
                }
            }
        }

        [Fact]
        public void HomeShelfShowsTheBookOnSale_ItsDetailNamesTheChapterAndItsSpeakers()
        {
            // No server: the shelf is built from the save alone, and its screens are made directly
            // because no scene is loaded for them.
            StartGame();
            ObjPlayer player = Singleton<GameSaver>.Instance.Recoder;
            player.FindLevelInChapter(player.CurChapter, Level).LevelCompleted(2);
            // The home screen's chapter grid and book template, and the detail's NPC template, are
            // linked before Fill so those are the ones used.
            UIMainHome home = Screen<UIMainHome>("UIMainHome", null, h =>
            {
                h.m_chapters = Screen<DaldanexScrollGrid>("m_chapters", h.transform);
                h.m_chapters.m_prefab = Screen<UIChapterItem>("book", h.m_chapters.transform);
            });
            UIChapterDetail detail = Screen<UIChapterDetail>("UIChapterDetail", null, d => d.m_uiNPCInfoPrefab = Screen<UINPCIntro>("npc", d.transform));
            EngineLoop.Step();

            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.MainHome_Show));
            // The book template is skipped so only the listed book is read; after the 2-star pass
            // it shows the chapter's name and 2/9 stars.
            UIChapterItem book = Array.Find(home.m_chapters.m_grid.GetComponentsInChildren<UIChapterItem>(), b => b != home.m_chapters.m_prefab);
            Assert.Equal("魔法森林", book.m_bookName.Text);
            Assert.Equal("2/9", book.m_bookStars.Text);

            // Clicking the book fills the detail with its description and the first speaker's
            // name.
            UIEventListener.Get(book.gameObject).onClick(book.gameObject);
            Assert.Equal("小鸟的第一段旅程", detail.m_description.Text);
            Assert.Equal("猫头鹰", detail.m_npcGrid.GetComponentInChildren<UINPCIntro>().m_name.Text);

            // the detail's confirm enters the chapter's level map
            SceneManager.sceneLoaded += OnBattleScenes;
            try
            {
                // Confirm must make the book's chapter current and load its level map with the
                // chapter's title.
                detail.m_confirmBtn.gameObject.SendMessage("OnClick");
                Assert.True(EngineLoop.RunUntil(() => GameRoot.CurState == EGameStateType.LevelMap
                    && UnityEngine.Object.FindObjectOfType<UILevelItems>() != null, 300));
                Assert.Equal(7100001, player.CurChapter);
                Assert.Equal("魔法森林", UnityEngine.Object.FindObjectOfType<UILevelMap>().m_titleLabel.Text);
            }
            finally
            {
                SceneManager.sceneLoaded -= OnBattleScenes;
            }
        }
    }
}
