/*
 * Holds the map editor's brush state: the control mode (brush, rubber or camera control), the
 * selected prefab type and ID with its icon, the tile last clicked, and the flag for an ongoing
 * stroke. MouseBrush drives a stroke through OnSlipBegin, OnSlip for each hovered tile and
 * OnSlipEnd, painting through UIMapEditorControl.Replace or Rubber. Tile forwards clicks to
 * OnClick, which selects, deselects or switches the selected tile and raises editor events. In
 * rubber mode PrefabType and PrefabID report the decoration type and the map's default decoration
 * ID instead of the stored selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMapEditorBrush : MonoBehaviour
{
	public UIMapEditorControl m_control;

	public UIButton m_rubbur;
	public List<GameObject> m_brushState;
    public List<GameObject> m_rubberState;

    private TileMonoControlType m_controlType = TileMonoControlType.Brush;
	/// <summary>
	/// Every assignment, even of the current mode, updates camera movement and the indicators:
	/// brush indicators show in Brush and Rubber, rubber indicators only in Rubber.
	/// </summary>
	public TileMonoControlType ControlType
	{
		get
		{
			return m_controlType; 
		}
		set
		{
			m_controlType = value;
            m_control.m_3DCamera.UpdateMoveState();
			foreach (var brushStateObj in m_brushState)
			{
                brushStateObj.SetActive(m_controlType == TileMonoControlType.Brush || m_controlType == TileMonoControlType.Rubber);
			}
            foreach (var rubberStateObj in m_rubberState)
            {
                rubberStateObj.SetActive(m_controlType == TileMonoControlType.Rubber);
            }
			
		}
	}

	public bool CanMoveCamera
	{
		get { return m_controlType == TileMonoControlType.ControlCamera; }
	}

	public bool CanBrush
	{
		get { return m_controlType == TileMonoControlType.Brush; }
	}

    public bool CanRubber
    {
        get { return m_controlType == TileMonoControlType.Rubber; }
    }

    /// <summary>
    /// In Rubber mode the type is always set, so this depends only on the map's default decoration
    /// ID being positive.
    /// </summary>
    public bool CanReplace
    {
        get
        {
            return (PrefabType != null) && (PrefabID > 0);
        }
    }




    /// <summary>
    /// True from a stroke's first valid OnSlipBegin until OnSlipEnd; OnSlip paints only while it is
    /// set.
    /// </summary>
    public bool isBrushing = false;
    public int m_maxlevel = 0;

	private Enum m_prefabType;
    public Enum PrefabType
    {
        get
        {
            if (ControlType == TileMonoControlType.Rubber) return TileType.Decoration;
            return m_prefabType;
        }
        set
        {
            m_prefabType = value;
        }
    }

    /// <summary>
    /// Selection markers spawned by Tile.BeSelect; CancelClick destroys and clears them.
    /// </summary>
    public List<GameObject> m_selectObj = new List<GameObject>();

    public int m_prefabID;
    /// <summary>
    /// Setting the ID rebuilds the current-brush icon from the PrefabType already stored; when
    /// GetTexture finds nothing, the icon is hidden and the name emptied.
    /// </summary>
    public int PrefabID
    {
        get
        {
            if (ControlType == TileMonoControlType.Rubber) return m_control.m_mapData.m_defaultDecorationID;
            return m_prefabID;
        }
        set
        {
            m_prefabID = value;
            TileDetailData data = GetTexture();
            if (data != null)
            {
                m_curBrush.m_icon.gameObject.SetActive(true);
                m_curBrush.m_icon.mainTexture = data.m_texture;
                m_curBrush.m_name.Text = data.m_iconName;
            }
            else
            {
                m_curBrush.m_icon.gameObject.SetActive(false);
                m_curBrush.m_icon.mainTexture = null;
                m_curBrush.m_name.Text = string.Empty;
            }
        }
    }

    public UISGItem_TileDetail m_curBrush;

    /// <summary>
    /// 根据类型和id获取图片
    /// </summary>
    /// <returns></returns>
    private TileDetailData GetTexture() 
    {
       
        // A TileType selection needs a tile-table entry whose TYPE matches, so a road ID selected
        // as Decoration yields no icon. A TileBehaviorType needs only an entry in the behavior
        // table, and any other enum type goes on with an empty icon path and name.
        if (PrefabType == null)
        {
            return null;
        }
        string iconPath = string.Empty;
        string iconName = string.Empty;
        if (PrefabType.GetType() == typeof(TileType))
        {
            TILE_PREFAB_DATA prefabData;
            if (!DICT_TILE_PREFAB.Para.TryGetValue(PrefabID, out prefabData))
            {
                return null;
            }
            if (prefabData.TYPE != (int)((TileType)PrefabType))
            {
                return null;
            }
            iconPath = prefabData.ICON;
            iconName = prefabData.NAME;
        }
        else if(PrefabType.GetType() == typeof(TileBehaviorType))
        {
            TILE_BEHAVIOR_PREFAB_DATA behavirorData;
            if (!DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(PrefabID, out behavirorData))
            {
                return null;
            }
            iconPath = behavirorData.ICON_MAPEDITOR;
            iconName = behavirorData.NAME;
        }
        Texture iconTexture = m_control.m_UIMapEditorTileType.GetCameraProjetionItem(PrefabType, PrefabID, iconPath);
        TileDetailData data = new TileDetailData(iconName, iconTexture, PrefabType, PrefabID, m_control.m_UIMapEditorTileList);
        return data;
    }

    public void Init()
	{
        
        // Starts with the map's default road, so m_control.m_mapData must be set before Init runs.
        SetData(TileType.NormalPath, m_control.m_mapData.m_defaultRoadID);
        UIEventListener.Get(m_rubbur.gameObject).onClick = (x) => {OnClick_Rubbur();};
        UIEventListener.Get(m_curBrush.gameObject).onClick = (x) => {OnClick_ChangeBrushState();};
	}



	/// <summary>
	/// Toggles Rubber on and off, with off returning to Brush, then drops any tile selection and
	/// raises StartSelect.
	/// </summary>
	private void OnClick_Rubbur()
	{
        if (ControlType == TileMonoControlType.Rubber)
        {
            ControlType=TileMonoControlType.Brush;
        }
        else
		{ 
            ControlType = TileMonoControlType.Rubber;
		}
        CancelClick();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.StartSelect));
        // The refresh and camera-move events are raised only while the tile-type panel is hidden;
        // the same check recurs in the other handlers.
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.TilePropertyRefresh));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.UIMapEditorCameraMove));
        }
	}

    private void OnClick_ChangeBrushState()
    {
        // Any mode other than Brush, Rubber included, switches to Brush; Brush switches to camera
        // control.
        if (ControlType != TileMonoControlType.Brush)
        {
            ControlType = TileMonoControlType.Brush;
        }
        else
        {
            ControlType = TileMonoControlType.ControlCamera;
        }
        if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.TilePropertyRefresh));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.UIMapEditorCameraMove));
        }
	}

    private Tile m_lastClickTile;

    /// <summary>
    /// A second click on the same position while that tile is still selected deselects it. Any
    /// other click deselects the previous tile and selects the new one, so clicking A then B leaves
    /// only B selected. A null tile just clears the selection and raises StartSelect.
    /// </summary>
    public void OnClick(Tile curClickTile)
    {
        if (m_lastClickTile != null && curClickTile != null && m_control.CheckTilePositionEquals(m_lastClickTile.m_data, curClickTile.m_data) && curClickTile.IsClick)
        {
            curClickTile.OnDoubleClick();
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.StartSelect));
            m_lastClickTile = null;
        }
        else
        {
            if (m_lastClickTile != null)
            {
                m_lastClickTile.OnClickAnthor();
            }
            m_lastClickTile = curClickTile;
            if (m_lastClickTile != null)
            {
                m_lastClickTile.OnClick();
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.TilePropertyChanged, m_lastClickTile.m_data));
            }
            else
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.StartSelect));
            }
            
            if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.TilePropertyRefresh));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.UIMapEditorCameraMove));
            }
        }
    }

    public void CancelClick()
    {
        // With no remembered tile this returns early and leaves m_selectObj as it is; otherwise
        // the tile is deselected and every marker destroyed.
        if (m_lastClickTile == null) return;
        m_lastClickTile.OnDoubleClick();
        m_lastClickTile = null;
        foreach (var selectedObj in m_selectObj)
        {
            if (selectedObj == null) continue;
            UnityEngine.Object.Destroy(selectedObj);
        }
        m_selectObj.Clear();
    }

	public void OnSlipBegin()
	{
        // Only the first call of a stroke raises the refresh events and records m_maxlevel from
        // GetMaxLevel.
        if (!isBrushing)
        {
            if (!m_control.m_UIMapEditorTileType.m_uiObj.activeSelf)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.TilePropertyRefresh));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventDefine.UIMapEditorCameraMove));
            }
            m_maxlevel = m_control.GetMaxLevel();
        }
		// Brushing starts only in Brush or Rubber mode with a usable prefab; otherwise the warning
		// repeats on each held frame.
		if ((CanBrush || CanRubber) && this.CanReplace)
		{
            isBrushing = true;
		}
        else
        {
            Debugger.LogWarning("[kora]TileMonoControl:刷子条件不足");
        }
	}

    private MapEditorTileData m_lastTileData;
    public void OnSlip(MapEditorTileData data)
	{
		if (!CanBrush && !CanRubber) return;
        if (!CanReplace) return;
        if (!isBrushing) return;
        if (data == null) return;
        // Start and end point brushes move one point instead of painting a trail. Before a new
        // position is painted, the previously entered tile's prefab, status and hp are restored
        // from the data remembered for it. Dragging from (0,0) to (0,1) restores (0,0) and leaves
        // the point only on (0,1).
        if (PrefabID == MapEditorMapData.startPointID || PrefabID == MapEditorMapData.endPointID)
        {
            if (m_lastTileData != null && !m_control.CheckTilePositionEquals(data,m_lastTileData))
            {
                MapEditorTileData path = m_control.m_mapData.GetTile(m_lastTileData.m_row, m_lastTileData.m_col, m_lastTileData.m_level);
                if (path.m_prefabId != m_lastTileData.m_prefabId)
                {
                    m_control.Replace(m_lastTileData.m_row, m_lastTileData.m_col, m_lastTileData.m_level, TileType.NormalPath, m_lastTileData.m_prefabId);
                }
                if (path.m_statusId != m_lastTileData.m_statusId)
                {
                    m_control.Replace(m_lastTileData.m_row, m_lastTileData.m_col, m_lastTileData.m_level, TileBehaviorType.Block, m_lastTileData.m_statusId);
                }
                if (path.m_hp != m_lastTileData.m_hp)
                {
                    m_control.SetPartHp(m_lastTileData.m_row, m_lastTileData.m_col, m_lastTileData.m_level, m_lastTileData.m_hp);
                }
                
            }
            // The snapshot is taken before Replace below paints, so it holds the tile's state from
            // before this stroke touched it.
            if (m_lastTileData == null)
            {
                m_lastTileData = DataTools.CopyData<MapEditorTileData>(data);
            }
            else 
            {
                if (!m_control.CheckTilePositionEquals(data, m_lastTileData))
                {
                    m_lastTileData = DataTools.CopyData<MapEditorTileData>(data);
                }
            }

            
        }
        else
        {
            m_lastTileData = null;
        }
        if (CanBrush)
        {
            m_control.Replace(data.m_row,data.m_col,data.m_level,PrefabType,PrefabID);
        }
        else if (CanRubber)
        {
            m_control.Rubber(data.m_row, data.m_col, data.m_level);
        }
		
	}

	public void OnSlipEnd(Tile tile)
	{
		// Ends the stroke and clears the step flag and snapshot. Outside Rubber mode the last tile
		// touched is then handled as a click, which selects it, or deselects it if it was already
		// selected.
		isBrushing = false;
        m_control.m_isAddStep = false;
        m_lastTileData = null;
        if(!m_control.m_UIMapEditorBrush.CanRubber)
        {
            OnClick(tile);
        }
	}

	public void ClearSelectPrefabID()
	{
        // The type is cleared first so the PrefabID setter finds no icon and hides it; ID -1 then
        // makes CanReplace false outside Rubber mode.
        PrefabType = null;
        PrefabID = -1;
	}




	//! Switch Type
	public void SwitchState()
	{
        // Toggles Brush and camera control; Rubber and any other mode are left unchanged.
        switch (ControlType)
        {
            case TileMonoControlType.Brush:
                ControlType = TileMonoControlType.ControlCamera;
                break;
            case TileMonoControlType.ControlCamera:
                ControlType = TileMonoControlType.Brush;
                break;
            default:
                break;
        }
    }

    public void SetState(TileMonoControlType type)
    {
        ControlType = type;
    }

    public void SetData(Enum type,int prefabID)
    {
        // Type goes before ID because the PrefabID setter builds the icon from the type already
        // stored.
        PrefabType = type;
        PrefabID = prefabID;
    }
}
