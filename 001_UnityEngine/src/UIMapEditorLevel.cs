/*
 * Level-picker panel for the map editor. It opens and closes through UIMAPEDITOR_LEVEL_SHOW and
 * HIDE events and, when shown, fills a scroll grid with one SGItem_MapLevel row per level from the
 * control. The add and reduce buttons step CurLevel by one. Each row can select its level, and the
 * row for the highest level can also delete it. Every row's SGItemData_MapLevel points back to
 * this panel to reach the shared control.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMapEditorLevel : UIBase
{
    public DaldanexScrollGrid m_level;
    public UIMapEditorControl m_control;
    public GameObject m_openSwitch;

    public DaldanexLabel m_curLevel_Label;
    public DaldanexButton m_addLevel;
    public DaldanexButton m_reduceLevel;

    public DaldanexScrollGrid m_levelScrollGrid;
    
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(UIEventIds.UIMAPEDITOR_LEVEL_SHOW,Show),
            new SysEventData(UIEventIds.UIMAPEDITOR_LEVEL_HIDE,Hide),
        };
    }

    /// <summary>
    /// Buttons are wired first; Hide then makes the panel start closed.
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
        ShowAllLevels();
    }

    protected override void OnHided(IEvent evt)
    {
        // Rows are destroyed on hide, so the next show rebuilds them from the control's current
        // levels.
        NGUITools.DestroyChildren(m_levelScrollGrid.m_grid.transform);
        NGUITools.DestroyChildren(m_levelScrollGrid.m_grid.transform);
    }

    public void ShowAllLevels()
    {
        // The maximum level is passed to every row so each row can tell whether it is the topmost
        // one.
        int maxLevel = m_control.GetMaxLevel();
        List<int> levels = m_control.GetLevels();
        List<SGItemData_MapLevel> sgi = new List<SGItemData_MapLevel>();
        SGItemData_MapLevel data;
        foreach(int level in levels)
        {
            data = new SGItemData_MapLevel(level, maxLevel, this);
            sgi.Add(data);
        }
        m_levelScrollGrid.CreateChildren<SGItem_MapLevel>(sgi);
        m_levelScrollGrid.m_grid.Reposition();
        m_levelScrollGrid.m_scrollView.ResetPosition();
    }

    public void ChangeLevel(int curLevel)
    {
        m_control.CurLevel = curLevel;
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_openSwitch).onClick = x => { OnClicked_ShowHideLevels(); };
        UIEventListener.Get(m_addLevel.gameObject).onClick = x => { OnClicked_AddLevel(); };
        UIEventListener.Get(m_reduceLevel.gameObject).onClick = x => { OnClicked_ReduceLevel(); };
    }

    private void OnClicked_ShowHideLevels()
    {
        // Toggling goes through events, so the registered Show and Hide handlers run.
        if (m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_LEVEL_HIDE));
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_LEVEL_SHOW));
        }
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_TILE_DRAGMODEL_HIDE));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_DRAGMODEL_HIDE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_CHOOSE_UNITLIST_HIDE));
        }
    }

    private void OnClicked_ReduceLevel()
    {
        // Steps down by one level and, like the other buttons, hides the tile drag model and, when
        // the tile-type panel is closed, the army panels.
        ChangeLevel(m_control.CurLevel - 1);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_TILE_DRAGMODEL_HIDE));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_DRAGMODEL_HIDE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_CHOOSE_UNITLIST_HIDE));
        }
    }

    private void OnClicked_AddLevel()
    {
        ChangeLevel(m_control.CurLevel + 1);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_TILE_DRAGMODEL_HIDE));
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_DRAGMODEL_HIDE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_ARMY_CHOOSE_UNITLIST_HIDE));
        }
    }
}

public class SGItem_MapLevel : ScrollGridItem
{
    public UIButton m_deleteLevel;
    public DaldanexLabel m_label;
    public GameObject m_select;
    public SGItemData_MapLevel m_data;

    public override void FillData(System.Collections.IList datas, int index)
    {
        m_data = (SGItemData_MapLevel)datas[index];
        int level = m_data.m_level;
        // The label counts from one: stored level 0 shows as "LEVEL 1".
        m_label.Text = string.Format("LEVEL {0}", level + 1);
        // Only the topmost level can be deleted from its row.
        m_deleteLevel.gameObject.SetActive(m_data.m_level == m_data.m_maxLevel);
        // level is a local copy, so each closure keeps this row's value even if m_data is replaced
        // later.
        UIEventListener.Get(m_deleteLevel.gameObject).onClick = x => { DeleteLevel(level); };
        UIEventListener.Get(this.gameObject).onClick = x => { OnClick_SelectLevel(level); };
        m_select.SetActive(level == m_data.m_mapEditorLevel.m_control.CurLevel);
    }

    private void DeleteLevel(int level)
    {
        m_data.m_mapEditorLevel.m_control.DeleteLevel(level);
        // Assigning CurLevel to itself runs the control's setter again after the delete.
        m_data.m_mapEditorLevel.m_control.CurLevel = m_data.m_mapEditorLevel.m_control.CurLevel;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(UIEventIds.UIMAPEDITOR_LEVEL_SHOW));
    }

    private void OnClick_SelectLevel(int level)
    {
        m_data.m_mapEditorLevel.m_control.CurLevel = level;
        // The list is rebuilt only while the panel is open, so the selection highlight moves.
        if (m_data.m_mapEditorLevel.m_uiObj.activeSelf)
        {
            m_data.m_mapEditorLevel.ShowAllLevels();
        }
    }
}

/// <summary>
/// Data for one row: its level, the highest level at build time, and the panel that owns it.
/// </summary>
public class SGItemData_MapLevel
{
    public int m_level;
    public int m_maxLevel;
    public UIMapEditorLevel m_mapEditorLevel;

    public SGItemData_MapLevel(int level, int maxLevel, UIMapEditorLevel mapEditorLevel)
    {
        m_level = level;
        m_maxLevel = maxLevel;
        m_mapEditorLevel = mapEditorLevel;
    }
}
