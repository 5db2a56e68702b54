/*
 * Panel for creating a new custom map. ShowSelectMap shows it and asks the scene carousel to build
 * its list. Confirm reads the selected scene and name, builds an empty map of the scene's size,
 * and raises ShowEditorMenue with it. The roll button replaces the name with a random one from the
 * localized name table.
 */
using UnityEngine;
using System;
using TelmeDex;

public class UIMapEditorCreate : UIBase
{
    public UIMapEditorCreateCI m_ci;
    public UIButton m_rollNamebtn;
    public UIButton m_confrim;
    public UIButton m_return;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)EGameEventID.ShowSelectMap, Show),
            new SysEventData((int)EGameEventID.HideSelectMap, Hide),
        };
    }

    // Use this for initialization
    protected override void OnStarted()
    {
        UIEvents();
        Hide(null);
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        m_ci.Show();
    }

    protected override void OnHided(IEvent evt)
    {
    }

    private void UIEvents()
    {
        // EventDelegate.Set replaces any existing click handlers, so repeated calls do not stack
        // them.
        EventDelegate.Set(m_confrim.onClick, OnClicked_CreateNewMap);
        EventDelegate.Set(m_rollNamebtn.onClick, OnClicked_RollName);
        EventDelegate.Set(m_return.onClick, OnClicked_Return);
    }

    private void OnClicked_Return()
    {
        Hide(null);
    }

    private void OnClicked_CreateNewMap()
    {
        CreateNewMap();
    }

    private  void CreateNewMap()
    {
        int sceneID = m_ci.SceneID;
        // A scene id of 0 or less means no scene was chosen, so no map is created.
        if (sceneID <= 0)
        {
            Debugger.LogError("[devB]没有选择场景背景:{0}", sceneID);
            return;
        }
        SCENES_DATA scenesData;
        if ( ! DICT_SCENES.Para.TryGetValue(sceneID, out scenesData) )
        {
            Debugger.LogError("[devB]场景数据读表失败:{0}", sceneID);
            return;
        }
        int defaultTileID = scenesData.TILE_DEFAULT;
        // SIZE holds the width and then the height. Every tile gets the scene's default tile and a
        // Y rotation of 270.
        int mapWidth = scenesData.SIZE[0];
        int mapHeight = scenesData.SIZE[1];
        string mapName = m_ci.m_mapNameInput.value;
        if (string.IsNullOrEmpty(mapName))
        {
            mapName = m_ci.m_mapNameInput.defaultText;
        }
        MapDataInfo newMap = new MapDataInfo(mapWidth, mapHeight, defaultTileID);
        newMap.Tiles.ForEach(tile => tile.Rotation_Y = 270);
        newMap.MapName = mapName;
        // The file name combines the player id with the local time, to the second.
        newMap.FileName = string.Format("MapData_{0}_{1:yyyy_MM_dd_HH_mm_ss}", 
            Singleton<GameSaver>.Instance.Recoder.PlayerID, DateTime.Now);
        newMap.SceneID = sceneID;

        BattleMapController battleMap = new BattleMapController();
        battleMap.MapData = newMap;
        // An empty MapID marks a map that has no server id yet.
        battleMap.MapID = string.Empty;
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowEditorMenue,battleMap));
    }

    private void OnClicked_RollName()
    {
        //取出多语言
        int language = 1;
        // Language index: 1 for simplified Chinese and any unlisted language, 2 for English, 3 for
        // Japanese.
        switch (DaldanexLabelLocalization.LANGUAGE)
        {
            case LANGUAGE.SIMPLIFIED_CHINESE:
                language = 1;
                break;
            case LANGUAGE.ENGLISH:
                language = 2;
                break;
            case LANGUAGE.JAPANESE:
                language = 3;
                break;
            default:
                break;
        }
        string[] Names = DICT_SCENE_NAME.Para[language].NAME;

        int nameCount = Names.Length;
        // Random.Range with ints excludes the upper bound, so any index from 0 to nameCount - 1
        // can be picked; apostrophes are then removed.
        string mapName = Names[UnityEngine.Random.Range(0,nameCount)];
        mapName = mapName.Replace("'","");
        m_ci.SetMapName(mapName);
    }
}
