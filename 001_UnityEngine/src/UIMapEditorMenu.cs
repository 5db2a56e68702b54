/*
 * Drives the map editor's collapsible menu: one button opens or closes it, and the others reset,
 * save or test-play the map held by m_control. Actions go out as GameEvents through
 * GameSystem.EventMgr, so even this panel is opened and closed by raising its own Show and Hide
 * events. After most actions the preview and tile-type panels are raised again when the tile-type
 * panel is inactive, so the editing view returns once the menu closes.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIMapEditorMenu : UIBase {

    //有父组件，但只需要知道UIMapEditorControl
    public UIMapEditorControl m_control;

    public UIButton m_show;
    public GameObject m_showState;
    public GameObject m_hideState;
    public DaldanexButton m_resetMap;
    public UIButton m_save;
    public UIButton m_checkRoad;

    protected override SysEventData[] GetUIEventMap() {
        return new SysEventData[]
        {
            new SysEventData(SysEvent.UIMapEditorMenu_Show,     Show),
            new SysEventData(SysEvent.UIMapEditorMenu_Hide,     Hide),
        };
    }

    protected override void OnStarted() {
        UIEvents();
        Hide(null);
    }

    protected override void OnDestroyed(){

    }

    protected override void OnShowed(IEvent evt){
        m_showState.SetActive(true);
        m_hideState.SetActive(false);
    }

    protected override void OnHided(IEvent evt){
        // Closing the menu also raises the tile-detail Hide event, so a tile's editing buttons do
        // not stay on screen after the menu folds.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Hide));
        m_showState.SetActive(false);
        m_hideState.SetActive(true);
    }



    void UIEvents()
    {
        EventDelegate.Set(m_show.onClick, OnClicked_ShowMenu);
        EventDelegate.Set(m_checkRoad.onClick, OnClicked_EnterBattle);
        EventDelegate.Set(m_save.onClick, OnClicked_SaveMap);
        // Assigning onClick replaces any earlier listener rather than adding one.
        UIEventListener.Get(m_resetMap.gameObject).onClick = delegate(GameObject x) {
            OnClicked_ResetMap();
        };
    }

    void OnClicked_ResetMap() {
        UIEventListener.VoidDelegate okAction = delegate (GameObject param0) {
            ResetMap();
        };

        UIEventListener.VoidDelegate cancelAction = delegate (GameObject param0) {

        };

        // Type 2 selects the pop frame's reset-map content; the map is reset only if OK is picked,
        // and cancel does nothing.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPopUp_Show, new object[] { 2, okAction, cancelAction }));

        // These run at once, not after the answer: the editor view returns and the menu closes
        // while the dialog is still up.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileDetailInfo_Hide));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorMenu_Hide));
    }

    void OnClicked_SaveMap()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorControl_SaveMap, m_control.m_mapData));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorMenu_Hide));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
    }

    void OnClicked_EnterBattle() {

        // Stops when m_control says the map cannot be run; the tip reports too few
        // obstacle-breaking items.
        if (!m_control.CheckCanRunMap())
        {
            m_control.ShowTips("破坏障碍物的道具不足!");
            return;
        }

        MapDataInfo mapData = m_control.m_mapData.MapEditorMapDataToMapData();

        BattleMapController battleMapCtrl = new BattleMapController();
        battleMapCtrl.SetMapData(mapData);//保存当前地图数据
        battleMapCtrl.MapID = m_control.MapID;
        //开始游戏按钮逻辑
        if (mapData.StartPoint == null || mapData.EndPoint == null)
        {
            // This check follows the conversion but comes before SaveMap, so a map lacking a start
            // or end point is neither saved nor played from here.
            m_control.ShowTips("没有设置起点或终点");
            return;
        }

        m_control.SaveMap();

        MapEditorTools.SetAllSuccessCondition(battleMapCtrl);

        GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.OnClicked_EnterBattle, battleMapCtrl));
    }

    void OnClicked_ShowMenu()
    {
        // Toggles on the menu's current active state.
        if (m_uiObj.activeSelf){
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorMenu_Hide));
        }else{
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorMenu_Show));
        }

        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorPreView_Show));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.UIMapEditorTileType_Show));
        }
    }

    private void ResetMap()
    {
        // A step is recorded through m_control before the map data is replaced.
        m_control.AddStep();
        MapEditorMapData mapData = m_control.m_mapData;

        int row = mapData.m_row;
        int col = mapData.m_col;
        int level = mapData.m_level;
        int sceneID = mapData.m_sceneID;
        int m_floorID = mapData.m_sceneData.TILE_DEFAULT;
        string name = mapData.m_mapName;
        string fileName = mapData.m_fileName;
        string capture = mapData.m_capture;
        string authorName = mapData.m_authorName;
        string mapID = m_control.MapID;
        // Only size, level, scene, names, capture, author and designer type are passed, so the old
        // tiles are not handed to the new data, which LoadMap then takes in place of the current
        // map.
        MapEditorMapData reset_mapData = new MapEditorMapData(row, col, level, sceneID, name, fileName, capture, authorName, mapData.m_mapDesignerType); //创建地图数据

        m_control.LoadMap(reset_mapData,true);
    }
}
