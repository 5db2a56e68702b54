/*
 * Scroll-grid cell for one tile or behaviour choice. Filling it shows the icon and name and
 * attaches a UIToggle in group 64, so only one choice looks selected at a time. It is switched on
 * when the brush's current prefab id matches this cell's. Clicking sets the brush to this prefab
 * and hides the detail list. It then records the prefab type on the tile type panel and shows the
 * tile list again. TileDetailData holds each cell's data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UISGItem_TileDetail : ScrollGridItem
{
    public UITexture m_icon;
    public DaldanexLabel m_name;
    public DaldanexSprite m_brushSelect;
    public TileDetailData data;
    private UIToggle m_toggle;
    public override void FillData(IList datas, int index)
    {
        data = (TileDetailData)datas[index];
        if (m_icon != null)
        {

            m_icon.mainTexture = data.m_texture;
        }
        if (m_name != null)
        {

            m_name.Text = data.m_iconName;
        }
        // A recycled cell keeps the toggle it was given earlier, and a new one is added only the
        // first time.
        m_toggle = gameObject.GetComponent<UIToggle>();
        if (m_toggle == null)
        {
            m_toggle = gameObject.AddComponent<UIToggle>();
        }
        // All detail cells share group 64, so switching one on switches the others in that group
        // off.
        m_toggle.group = 64;
        m_toggle.activeSprite = m_brushSelect.GetComponent<UIWidget>();
        m_brushSelect.gameObject.SetActive(true);
        if (data.m_UIMapEditorTileList.m_control.m_UIMapEditorBrush.PrefabID == data.m_prefabID)
        {
            m_toggle.value = true;
        }
        UIEventListener.Get(gameObject).onClick = (GameObject x) => { OnSetData(); };
    }

    void OnSetData()
    {
        data.m_UIMapEditorTileList.m_control.m_UIMapEditorBrush.SetData(data.m_prefabType, data.m_prefabID);//当前选中物件//笔刷处理
        // The brush is set before the list is hidden, and the type is recorded before
        // MapEditorTileListPrefabShow is raised.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorTileDetailHide));
        data.m_UIMapEditorTileList.m_control.m_UIMapEditorTileType.m_prefabType = data.m_prefabType;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorTileListPrefabShow));
    }
}
public class TileDetailData
{
    public string m_iconName;
    public Texture m_texture;
    public Enum m_prefabType;
    /// <summary>
    /// The table key of the tile or behaviour, compared with the brush's PrefabID to decide which
    /// cell starts selected.
    /// </summary>
    public int m_prefabID;//图标索引
    public UIMapEditorTileList m_UIMapEditorTileList;
    public TileDetailData(string name, Texture texture, Enum prefabType, int prefabID, UIMapEditorTileList UIMapEditorTileList)
    {
        this.m_iconName = name;
        this.m_texture = texture;
        this.m_prefabType = prefabType;
        this.m_prefabID = prefabID;
        this.m_UIMapEditorTileList = UIMapEditorTileList;
    }
}
