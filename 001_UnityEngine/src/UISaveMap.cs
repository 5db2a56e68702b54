/*
 * Shows a save-check panel for the map editor. On the Show event it reads a MapEditorMapData from
 * the event and marks whether the map has a name, a background scene, a start tile and an end
 * tile. Confirm raises the MapEditor SaveMap game event, and Cancel just hides the panel.
 */
using UnityEngine;

public class UISaveMap : UIBase
{
    public UIButton m_confirm;
    public UIButton m_cancel;
    public UIMapEditorSaveItem m_mapName;
    public UIMapEditorSaveItem m_mapBG;
    public UIMapEditorSaveItem m_mapStartPoint;
    public UIMapEditorSaveItem m_mapEndPoint;
    /// <summary>
    /// 地图数据
    /// </summary>
    MapEditorMapData m_mapData;

    public DaldanexTitleTips m_tips;

    /// <summary>
    /// 起点对错信息展示
    /// </summary>
    public GameObject m_startPointAlreadySet;
    public GameObject m_startPointNotSet;

    /// <summary>
    /// 终点对错信息展示
    /// </summary>
    public GameObject m_endPointAlreadySet;
    public GameObject m_endPointNotSet;



    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((GameEventID)UIEvent.SaveMap.Show,Show),
            new SysEventData((GameEventID)UIEvent.SaveMap.Hide,Hide),
        };
    }

    /// <summary>
    /// Button handlers are wired once, then the panel starts hidden until a Show event arrives.
    /// </summary>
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
        // Event param 1 must be the editor's MapEditorMapData, because the checks below read it
        // directly.
        m_mapData = (MapEditorMapData)evt.GetParam1();

        m_mapName.SetInfo(!string.IsNullOrEmpty(m_mapData.m_mapName), m_mapData.m_mapName);
        // The background counts as set whenever the scene ID is nonzero.
        m_mapBG.SetInfo(!(m_mapData.m_sceneID == 0), MapEditorTools.GetSceneName(m_mapData.m_sceneID));

        bool hasStartTile = (m_mapData.GetStartTile() != null);
        bool hasEndTile = (m_mapData.GetEndTile() != null);

        m_startPointAlreadySet.SetActive(hasStartTile);
        m_startPointNotSet.SetActive(!hasStartTile);

        m_endPointAlreadySet.SetActive(hasEndTile);
        m_endPointNotSet.SetActive(!hasEndTile);

        m_mapStartPoint.SetInfo(hasStartTile, string.Empty);
        m_mapEndPoint.SetInfo(hasEndTile, string.Empty);
    }

    protected override void OnHided(IEvent evt)
    {
    }

    /// <summary>
    /// 注册UI控件点击事件
    /// </summary>
    void UIEvents()
    {
        UIEventListener.Get(m_confirm.gameObject).onClick = delegate
        {
            OnClicked_Confrim();
        };

        EventDelegate.Set(m_cancel.onClick, OnClicked_Cancel);
    }

    void OnClicked_Confrim()
    {
        // The panel stays open here; the saving is left to whatever handles the SaveMap event.
        EventMgr.TriggerEvent(new GameEvent((GameEventID)GameEventID.MapEditor.SaveMap));
    }

    void OnClicked_Cancel()
    {
        Hide(null);
    }
}
