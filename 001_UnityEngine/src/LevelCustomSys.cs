/*
 * Runs the level-custom game state. An entrance event stores the map data and ID from a
 * BattleMapController and then switches to that state. SysEnter loads the battle scene named by
 * the map's scene entry, together with the LevelCustom UI scenes, and starts battle music. When
 * the LevelCustom scene finishes loading, OnUILoaded finds the editor UI, hands it the stored map
 * and shows the teacher. SysLeave removes the scene-loaded callback that LoadScene added, so the
 * two must stay paired.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using TelmeDex;

public class LevelCustomSys : GameSystem
{
    const string m_uiLevelCustomPath = "LevelCustom";
    const string m_uiLevelCustomSavePath = "LevelCustom - Save";

    string m_battleScene;
    string m_mapID = string.Empty;

    UILevelCustom m_uiLevelCustom;

    MapDataInfo m_mapData;

    UIMapEditorControl m_mapEditorControl;

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[] {
            new SysEventData((GameEventID)GameEventID.LevelCustom.OnEnterLevelCustomFromEntrance,OnEnterLevelCustomFromEntrance),
        };
    }

    /// <summary>
    /// Event param 1 must be a BattleMapController, since the cast throws on any other type. When
    /// it is null, the map data and ID kept from the previous entry are reused.
    /// </summary>
    bool OnEnterLevelCustomFromEntrance(IEvent evt)
    {
        BattleMapController controller = (BattleMapController)evt.GetParam1();
        if (controller != null)
        {
            m_mapData = controller.MapData;
            m_mapID = controller.MapID;
        }

        //切换状态
        GameRoot.SwitchToState(EGameStateType.LevelCustom);
        return false;
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    void LoadScene()
    {
        // If there is no map data, or its scene entry is missing, m_battleScene keeps whatever
        // value it held from a previous load.
        if (m_mapData != null)
        {
            SCENES_DATA sceneData = MapEditorTools.GetSceneData(m_mapData.SceneID);
            if (sceneData != null)
            {
                m_battleScene = sceneData.SCENE;
            }
        }

        // The extra list names the UI scenes loaded alongside the battle scene. OnUILoaded, hooked
        // right after this call, picks out the LevelCustom one by name.
        SceneController.Instance.LoadLevel(m_battleScene, LoadSceneMode.Single, new List<string>
                                           {
                                               m_uiLevelCustomPath, 
                                               m_uiLevelCustomSavePath,
                                               Singleton<CommonConstant>.Instance.TipsSceneName
                                           });

        //注册场景加载完成回调
        SceneManager.sceneLoaded += OnUILoaded;
    }

    /// <summary>
    /// 卸载场景和UI
    /// </summary>
    void UnLoadScene()
    {
        //注销场景加载完成回调
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // The callback fires for every loaded scene, including the battle and tips scenes, so only
        // the LevelCustom UI scene triggers setup.
        if (scene.name == m_uiLevelCustomPath)
        {
            m_uiLevelCustom = GameObject.FindObjectOfType<UILevelCustom>();
            m_mapEditorControl = GameObject.FindObjectOfType<UIMapEditorControl>();

            if (m_mapEditorControl != null)
            {
                if (m_mapData != null)
                {
                    m_mapEditorControl.LoadMap(m_mapData, m_mapID); 
                }
                else
                {
                    Debugger.LogError("[dev]创建地图失败,缺少MapData或BattleMapControl");
                }

                //初始化老师
                InitTeacher();
            }
        }
    }

    /// <summary>
    /// 初始化老师
    /// </summary>
    void InitTeacher()
    {
        EventMgr.TriggerEvent(new GameEvent((GameEventID)UIEvent.Teacher.Show));
    }

    public override void SysInitial()
    {
        base.SysInitial();

        SysNeedReady = false;
    }

    public override void SysFinalize()
    {
        base.SysFinalize();
    }

    public override IEnumerator SysReadyCo()
    {
        yield return null;
    }

    public override bool SysEnter()
    {
        LoadScene();
        UnitySingleton<AudioManager>.Instance.PlayBGM("music_battle");
        return base.SysEnter();
    }

    public override IEnumerator SysEnterCo()
    {
        yield break;
    }

    public override void SysLeave()
    {
        base.SysLeave();
        UnLoadScene();
    }

    public override void SysLastLeave()
    {
        base.SysLastLeave();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void OnStateChangeFinish()
    {
        base.OnStateChangeFinish();
    }
}
