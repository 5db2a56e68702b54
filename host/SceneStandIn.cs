// Stand-in for the scene assets on the start path and for the town's prefabs (engine assets: no file holds them).
// When the game loads such a scene by name, it makes the objects the game's code looks up there, their inspector
// references filled as Unity's serialization fills them: the loading screen, the login screens, the town's map with
// its start controller and camera (TT2Map) and its panels (MainHome_3). The prefabs the town takes a game component
// from stand in at their Resources paths: the floor tile (base_floor) and a dragged building's marker
// (Fx_SelectBuilding_1). Art stays a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SceneStandIn
{
    /// <summary>Until EngineLoop.Reset: the scenes the game loads are filled and the town's prefabs stand in.</summary>
    public static void Install()
    {
        s_prefabs = new GameObject("Prefabs").transform;
        s_prefabs.gameObject.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(s_prefabs.gameObject);
        Prefab(EFxType.base_floor, typeof(FloorObj)).AddComponent<BoxCollider>().size = new Vector3(MapData.m_cellWidth, 1f, MapData.m_cellWidth);
        Prefab(EFxType.Fx_SelectBuilding_1, typeof(ShopRayObjFx)).AddComponent<ParticleSystem>();
        SceneManager.sceneLoaded += Loaded;
    }

    static GameObject Prefab(EFxType fx, Type type)
    {
        var go = ((Component)Child(s_prefabs, fx.ToString(), type, 1)).gameObject;
        Resources.AddAssetStandIn(FxPath.GetFxPath(fx), go);
        return go;
    }

    static readonly Dictionary<string, Type> s_screens = new Dictionary<string, Type>
    {
        { "LoadingScene", typeof(ChangeSceneLoaing) }, { "Login", typeof(UILogin) }, { "LoginAccount", typeof(UIAccount) },
        { "LoginNotice", typeof(UILoginNotice) }, { "LoginRegister", typeof(UIRegister) }, { "ServerSelect", typeof(UIServerList) },
        { "LoginDaldanex", typeof(UILoginDaldanex) }, { "LoginSDKNoUI", typeof(UILoginSDKNoUI) }, { "LoginBind", typeof(UILoginBind) },
    };

    static void Loaded(Scene scene, LoadSceneMode mode)
    {
        if (s_screens.TryGetValue(scene.name, out Type screen))
        {
            GameObject go = Root(scene, screen).gameObject;
            if (screen != typeof(ChangeSceneLoaing)) go.AddComponent<UIRoot>();   // the login screens are NGUI's, under its root
            go.SetActive(true);
        }
        else if (scene.name == "TT2Map")
        {
            // the panels InitSelf takes from TT2UIController are left to it
            var center = (TT2ControlCenter)Root(scene, typeof(TT2ControlCenter), "m_uiController", "m_char", "m_follow3DUI", "m_businessman",
                "m_uiMapAreaMgr", "m_bottomController", "m_popoutMgr", "m_teacherMgr");
            // the map's camera is the main one, above the ground and looking down at it
            Camera camera = center.m_cam.m_camera;
            camera.gameObject.tag = "MainCamera";
            camera.transform.position = new Vector3(4f, 60f, -56f);
            camera.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
            center.m_cam.m_moveStateBtnObj.AddComponent<Button>();
            center.gameObject.AddComponent<TT2AppController>().m_centorCenter = center;
            center.gameObject.SetActive(true);
        }
        else if (scene.name == "MainHome_3")
        {
            var ui = (TT2UIController)Root(scene, typeof(TT2UIController));
            ui.gameObject.AddComponent<Canvas>().worldCamera = Camera.main;
            // a grid whose prefab field is typed by the base UIPrefab gets the item its panel makes
            ui.m_businessman.m_grid.m_prefab = (UIOrderGridItem)Child(ui.m_businessman.m_grid, "prefab", typeof(UIOrderGridItem), 3);
            // each popout slot holds its popout's prefab
            PopoutResources res = ui.m_popoutMgr.m_popoutResources;
            foreach (FieldInfo f in typeof(PopoutResources).GetFields())
                if (f.GetValue(res) is PopoutResData data && s_popouts.TryGetValue(data.m_popoutType, out Type type))
                {
                    data.m_prefab = (PopoutBase)Child(res, type.Name + " prefab", type, 4);
                }
            ui.gameObject.SetActive(true);
        }
    }

    static readonly Dictionary<EPopoutType, Type> s_popouts = new Dictionary<EPopoutType, Type>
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

    /// <summary>A scene's root object with the component, filled, inactive until its scene's part is done.</summary>
    static Component Root(Scene scene, Type type, params string[] unset)
    {
        var go = new GameObject(scene.name);
        go.SetActive(false);
        SceneManager.MoveGameObjectToScene(go, scene);
        if (type == typeof(TT2UIController)) go.AddComponent<RectTransform>();
        Component c = go.AddComponent(type);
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
            // a list of curves holds the one drawn in the editor
            if (value is List<AnimationCurve> curves && curves.Count == 0) curves.Add(new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.3f, 1)));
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
            // an array of art: blank sprites, as many as the building type icon's backgrounds (five)
            else if (ft == typeof(Sprite[])) f.SetValue(target, new[] { BlankSprite(), BlankSprite(), BlankSprite(), BlankSprite(), BlankSprite() });
            else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
            else if (typeof(IList).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                f.SetValue(target, Activator.CreateInstance(ft));
            // the widget kit's widgets use the NGUI component on their own object
            else if (host is VeldaDexBase && target == (object)host && ft.Assembly == typeof(UIButton).Assembly && typeof(Component).IsAssignableFrom(ft))
                f.SetValue(target, host.GetComponent(ft) ?? host.gameObject.AddComponent(ft));
            else if (Referable(ft) && depth > 0)
                f.SetValue(target, Child(host, f.Name, ft, depth - 1));
            // a list's item prefab typed by the base UIPrefab: an item that shows nothing, unless a test sets one
            else if (ft == typeof(UIPrefab) && depth > 0)
                f.SetValue(target, Child(host, f.Name + " prefab", typeof(UICombinationAdd), depth - 1));
            else if (ft.IsClass && ft.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null
                     && (ft.Assembly == typeof(TT2ControlCenter).Assembly || typeof(UnityEventBase).IsAssignableFrom(ft)) && depth > 0)
            {
                object inner = Activator.CreateInstance(ft);
                Fill(inner, host, depth - 1, unset);
                f.SetValue(target, inner);
            }
        }
    }

    static Sprite BlankSprite()
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
    }

    static IEnumerable<FieldInfo> AllFields(Type type)
    {
        for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(Fields))
                if (!f.IsStatic) yield return f;
    }

    static bool Referable(Type t)
    {
        return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
    }

    /// <summary>Where prefabs lie: an inactive object kept across loads, as assets are out of the scene (their copies are active).</summary>
    static Transform s_prefabs;

    /// <summary>A new child object (a prefab if its name says so) with a component of the type, filled in turn.</summary>
    public static object Child(Component parent, string name, Type type, int depth)
    {
        var go = new GameObject(name);
        go.SetActive(false);   // awoken once its references are set, as a scene's objects are
        bool prefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
        if (parent.transform is RectTransform || prefab) go.AddComponent<RectTransform>();
        go.transform.SetParent(prefab ? s_prefabs : parent.transform, false);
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
        // a button draws with the image on its object, as the editor's UI button does
        if (c is Button button) button.targetGraphic = go.AddComponent<Image>();
        if (c is Image image) image.material = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
        // a scroll view scrolls its content
        if (go.GetComponent<ScrollRect>() is ScrollRect scroll && scroll.content == null)
        {
            scroll.content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
            scroll.content.SetParent(go.transform, false);
        }
        // a sprite renderer shows its (blank) sprite
        if (c is SpriteRenderer renderer) renderer.sprite = BlankSprite();
        // the engine's and the UI kits' own components keep their defaults
        if (c != null && type.Assembly == typeof(TT2ControlCenter).Assembly) Wire(c, depth);
        go.SetActive(true);
        return c;
    }
}
