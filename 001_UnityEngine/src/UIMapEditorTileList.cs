/*
 * Scroll list of tile choices for the map editor, opened and closed by the MapEditorTileDetailShow
 * and MapEditorTileDetailHide events. Showing resets the brush state and builds one
 * UISGItem_TileDetail per TileDetailData from the event. It then lays out the grid and resets the
 * scroll position. Hiding destroys the built cells so the next show starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMapEditorTileList : UIBase
{  
    public DaldanexScrollGrid m_detailSg;
    public UIMapEditorControl m_control;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)EventId.MapEditorTileDetailShow,Show),
            new SysEventData((int)EventId.MapEditorTileDetailHide,Hide)
        };
    }
    protected override void OnStarted()
    {
        UIEvents();
        Hide();//从编辑界面直接跳转到编辑界面，需要隐藏
    }

    protected override void OnDestroyed()
    {
        //设置为复用，不删除
    }

    protected override void OnShowed(IEvent evt)
    {
        // The first parameter must be a List<TileDetailData>, usually the one built by
        // UISGItem_LandType.
        List<TileDetailData> listData = (List<TileDetailData>)evt.GetParam1();
        m_control.m_UIMapEditorBrush.SetState(TileMonoControlType.Brush);//每次打开更换笔刷
        // This list is cleared here but not filled in this class.
        m_itemList.Clear();
        m_detailSg.CreateChildren<UISGItem_TileDetail>(listData);
        m_detailSg.m_grid.Reposition();
        m_detailSg.m_scrollView.ResetPosition();//加的，如果不加的话在刷新的时候会有问题 列表元素没有及时刷新 使第一次出现十字元素（一开始打开编辑界面它是关闭的）
    }
   public List<UISGItem_TileDetail> m_itemList = new List<UISGItem_TileDetail>();
    protected override void OnHided(IEvent evt)
    {
        // The grid is then relaid out and the scroll position reset, so an empty panel does not
        // keep the old scroll offset.
        NGUITools.DestroyChildren(m_detailSg.m_grid.transform);
        m_detailSg.m_grid.Reposition();
        m_detailSg.m_scrollView.ResetPosition();
    }
    void UIEvents()
    {


    }

}
