/*
 * Builds an NGUI scrollable grid in which every cell is a background object wrapping one
 * ScrollGridItem. CreateChildren rebuilds all cells in one pass and leaves layout to
 * UIGrid.Reposition. CreateChildrenDyna instead creates a fixed pool of rows. It places each cell
 * by hand and hooks the panel's onClipMove so rows scrolled out of view are moved to the other end
 * and refilled with the matching data. CreateItemPerRow and MoveItemRow share the same position
 * formula, so a recycled row lands exactly where a freshly created row would. OnDragStart stores a
 * position that OnDragFinished springs back to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class DaldanexScrollGrid : VeldaDexBase
{
    [Tooltip("UIGrid")]
    public UIGrid m_grid;
    [Tooltip("控制Grid大小")]
    public UIWidget m_widget;
    [Tooltip("ScrollView上的Panel")]
    public UIPanel m_panel;
    [Tooltip("UIScrollView")]
    public UIScrollView m_scrollView;
    [Tooltip("背景")]
    public UISprite m_backGround;
    [Tooltip("Grid 里面需要显示的item")]
    public ScrollGridItem m_prefab;
    [Tooltip("prefab背景,当prefab不满一行时,使用背景进行填充")]
    public GameObject m_prefabBg;
    [Tooltip("边缘宽度")]
    public float m_edge;

    /// <summary>
    /// Local position of the scroll view recorded by OnDragStart, used by OnDragFinished as the
    /// spring-back target.
    /// </summary>
    private Vector3 startPos = Vector3.zero;

    void Awake()
    {
        m_name = "DaldanexLogic - ScrollGrid";
    }

    protected override void OnStart()
    {
        isComponentValid(m_grid);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Creates one background and one item for each element of datas. Each item is filled with its
    /// own index, for example items 0 to 9 for a list of ten. The grid then arranges the
    /// backgrounds.
    /// </summary>
    public void CreateChildren<T>(IList datas, List<object> userData = null) where T : ScrollGridItem
    {
        // All existing children of the grid are destroyed first, so each call rebuilds the grid
        // from scratch instead of adding to it.
        NGUITools.DestroyChildren(m_grid.transform);
        for (int i = 0; i < datas.Count; i++)
        {
            GameObject bg = NGUITools.AddChild(m_grid.gameObject, m_prefabBg);
            bg.SetActive(true);
            DaldanexScrollGridItemBg itemBg = bg.GetComponent<DaldanexScrollGridItemBg>();
            if (itemBg == null)
            {
                itemBg = bg.AddComponent<DaldanexScrollGridItemBg>();
            }
            if (bg.GetComponent<UIDragScrollView>() == null)
            {
                bg.AddComponent<UIDragScrollView>();
            }

            // The item is created under its background, and SetItem reparents it there at local
            // zero, so the background's position is the cell's position.
            GameObject child = NGUITools.AddChild(bg, m_prefab.gameObject);
            child.SetActive(true);
            itemBg.SetItem(child.GetComponent<ScrollGridItem>());
            if (child.GetComponent<UIDragScrollView>() == null)
            {
                child.AddComponent<UIDragScrollView>();
            }
            // A widget-sized collider is added only when the prefab lacks one. Together with
            // UIDragScrollView, it lets a drag that starts on the item scroll the view.
            if (child.GetComponent<BoxCollider>() == null)
            {
                NGUITools.AddWidgetCollider(child);
            }
            child.GetComponent<ScrollGridItem>().FillItem(datas, i, userData);
        }
        // Reposition arranges only the grid's direct children, which here are the backgrounds.
        // Items stay at zero inside them.
        m_grid.Reposition();
    }

    /// <summary>
    /// Builds a pooled grid: rowCount is how many rows fit in m_widget, and cacheNum extra rows are
    /// kept beyond them. When the data needs more rows than that, only the pool exists and rows are
    /// recycled as the panel scrolls.
    /// </summary>
    private void CreateChildrenDyna<T>(IList datas, List<object> userData) where T : ScrollGridItem
    {
        CleanChildren();
        int rowCount = 0;
        int itemCountPerRow = 0;
        Vector3 lastPos = Vector3.zero;
        UIScrollView.Movement moveType = m_scrollView.movement;
        if (moveType == UIScrollView.Movement.Vertical)
        {
            // Vertical example: a widget of 300 by 400 with 100 by 100 cells gives rowCount 4 and
            // 3 items per row.
            rowCount = Mathf.FloorToInt(m_widget.height / m_grid.cellHeight);
            itemCountPerRow = Mathf.FloorToInt(m_widget.width / m_grid.cellWidth);
        }
        else if (moveType == UIScrollView.Movement.Horizontal)
        {
            // In horizontal mode a row is a column: visible columns come from the width and
            // cellWidth, and items per column from the height and cellHeight.
            rowCount = Mathf.FloorToInt(m_widget.width / m_grid.cellWidth);
            itemCountPerRow = Mathf.FloorToInt(m_widget.height / m_grid.cellHeight);
        }

        // With 3 items per row, 31 items need ceil(31 / 3) = 11 rows. The float division keeps the
        // partial last row.
        int totalRowCount = Mathf.CeilToInt((float)datas.Count / (float)itemCountPerRow);
        int cacheNum = 5;
        List<List<DaldanexScrollGridItemBg>> itemRows;
        // CreateMultiRow creates rows 0 through the passed index inclusive. With rowCount 4 this
        // passes 9, so ten pooled rows exist when more than 9 rows of data are needed.
        if (totalRowCount > rowCount + cacheNum)
        {
            itemRows = CreateMultiRow<T>(rowCount + cacheNum, itemCountPerRow, m_grid, moveType, m_prefab.gameObject, m_prefabBg, datas, userData);
        }
        else
        {
            // With few items, for example 7 items at 3 per row (3 rows), this passes Max(4, 2) = 4
            // and creates rows 0 to 4. Cells past the data are hidden by CreateItemPerRow.
            itemRows = CreateMultiRow<T>(Mathf.Max(rowCount, totalRowCount - 1), itemCountPerRow, m_grid, moveType, m_prefab.gameObject, m_prefabBg, datas, userData);
        }
        // The panel's starting position is captured once. The closure measures every scroll offset
        // against it, not against the previous frame.
        lastPos = m_panel.transform.localPosition;

        if (totalRowCount > rowCount + cacheNum)
        {
            // State shared by the closure across calls. lastIndex is the last first-visible row,
            // minIndex and maxIndex are the row indices the pool is thought to span, and
            // forwardCacheNum counts rows the backward branch has moved ahead of the pool's front.
            int lastIndex = 0;
            int minIndex = 0;
            int maxIndex = rowCount + cacheNum - 1;
            int forwardCacheNum = 0;
            m_panel.onClipMove = (panel) =>
            {
                // Uses the y difference when it is nonzero, and otherwise the x difference.
                Vector3 delta = lastPos - m_panel.transform.localPosition;
                float offset = delta.y != 0f ? delta.y : delta.x;
                if (moveType == UIScrollView.Movement.Vertical)
                {
                    // In vertical mode, scrolling down raises the panel's y, so delta.y is
                    // negative. A positive value means the panel moved above its start, and the
                    // callback does nothing.
                    if (offset > 0f) return;
                }
                else if (moveType == UIScrollView.Movement.Horizontal && offset < 0f)
                {
                    return;
                }

                if (moveType == UIScrollView.Movement.Vertical)
                {
                    // Both branches turn the offset into a positive scroll distance.
                    offset = -offset;
                }
                else if (moveType == UIScrollView.Movement.Horizontal)
                {
                    offset = Mathf.Abs(offset);
                }

                // Example: a panel that scrolled 250 units with 100-unit cells gives curIndex 2,
                // the first row at least partly visible.
                int curIndex = moveType == UIScrollView.Movement.Vertical
                    ? Mathf.FloorToInt(offset / m_grid.cellHeight)
                    : Mathf.FloorToInt(offset / m_grid.cellWidth);
                if (curIndex == lastIndex) return;
                // Stops recycling near the end. With 20 rows, rowCount 4 and cacheNum 5, curIndex
                // can go up to 11, and beyond that the pool is left as it is.
                if (curIndex + rowCount + cacheNum > totalRowCount) return;

                int step = Math.Abs(curIndex - lastIndex);
                if (lastIndex < curIndex)
                {
                    // Before advancing, rows that the backward branch put at the front are first
                    // sent back to the end, one at a time, each refilled as the next row after
                    // maxIndex.
                    while (forwardCacheNum > 0)
                    {
                        List<DaldanexScrollGridItemBg> row = itemRows[0];
                        itemRows.Remove(row);
                        itemRows.Add(row);
                        MoveItemRow<ScrollGridItem>(maxIndex + 1, row, itemCountPerRow, m_grid, moveType, datas, null);
                        minIndex++;
                        maxIndex++;
                        forwardCacheNum--;
                    }
                    // Each row scrolled past moves from the front of the list to the end and takes
                    // the data of the row after maxIndex, so itemRows stays in display order.
                    for (int i = 0; i < step; i++)
                    {
                        List<DaldanexScrollGridItemBg> row = itemRows[0];
                        itemRows.Remove(row);
                        itemRows.Add(row);
                        MoveItemRow<ScrollGridItem>(maxIndex + 1, row, itemCountPerRow, m_grid, moveType, datas, null);
                        minIndex++;
                        maxIndex++;
                    }
                }
                else
                {
                    // Scrolling back first charges step against the cache count. The loop then
                    // moves whole batches of step rows from the end to the front, refilling each
                    // with the row before minIndex.
                    forwardCacheNum -= step;
                    // Example with cacheNum 5, curIndex 6 and step 1: forwardCacheNum goes from 0
                    // to -1, and the loop runs until it reaches 4, moving five rows to the front.
                    // When curIndex is below 4, filling stops once the count is no longer
                    // negative.
                    while ((forwardCacheNum < cacheNum - 1 && curIndex >= cacheNum - 1) || (forwardCacheNum < 0 && curIndex < cacheNum - 1))
                    {
                        for (int i = 0; i < step; i++)
                        {
                            List<DaldanexScrollGridItemBg> row = itemRows[itemRows.Count - 1];
                            itemRows.Remove(row);
                            itemRows.Insert(0, row);
                            MoveItemRow<ScrollGridItem>(minIndex - 1, row, itemCountPerRow, m_grid, moveType, datas, null);
                            minIndex--;
                            maxIndex--;
                            forwardCacheNum++;
                        }
                    }
                }
                // Recording curIndex makes the next callback react only when the first visible row
                // changes again.
                lastIndex = curIndex;
            };
        }
    }

    /// <summary>
    /// Returns maxIndex + 1 rows, indexed from 0, in display order. This is the order the
    /// onClipMove closure relies on when it rotates itemRows.
    /// </summary>
    private List<List<DaldanexScrollGridItemBg>> CreateMultiRow<T>(int maxIndex, int itemCountPerRow, UIGrid grid, UIScrollView.Movement moveType, GameObject itemPrefab, GameObject itemBG, IList datas, List<object> userData) where T : ScrollGridItem
    {
        List<List<DaldanexScrollGridItemBg>> rows = new List<List<DaldanexScrollGridItemBg>>();
        for (int i = 0; i <= maxIndex; i++)
        {
            List<DaldanexScrollGridItemBg> row = CreateItemPerRow<T>(i, itemCountPerRow, grid, moveType, itemPrefab, itemBG, datas, userData);
            rows.Add(row);
        }
        return rows;
    }

    private List<DaldanexScrollGridItemBg> CreateItemPerRow<T>(int rowIndex, int itemCountPerRow, UIGrid grid, UIScrollView.Movement moveType, GameObject itemPrefab, GameObject itemPrefanBG, IList datas, List<object> userData) where T : ScrollGridItem
    {
        List<DaldanexScrollGridItemBg> items = new List<DaldanexScrollGridItemBg>();
        // GetComponentInParent also checks the object it is called on, so this finds the nearest
        // UIWidget at the grid's parent or above it.
        UIWidget parentWidget = m_grid.transform.parent.GetComponentInParent<UIWidget>();
        Vector2 toParentLeftPos = m_grid.GetComponent<DaldanexSimpleGrid>().m_toParentLeftPos;
        // Example: a parent width of 600 with m_toParentLeftPos.x of 20 gives leftOffset -280, so
        // every cell is shifted 280 units toward positive x.
        float leftOffset = -parentWidget.width / 2 + toParentLeftPos.x;

        for (int i = 0; i < itemCountPerRow; i++)
        {
            GameObject bg = NGUITools.AddChild(m_grid.gameObject, itemPrefanBG);
            bg.SetActive(true);
            DaldanexScrollGridItemBg itemBg = bg.GetComponent<DaldanexScrollGridItemBg>();
            if (itemBg == null)
            {
                itemBg = bg.AddComponent<DaldanexScrollGridItemBg>();
            }
            if (bg.GetComponent<UIDragScrollView>() == null)
            {
                bg.AddComponent<UIDragScrollView>();
            }

            if (moveType == UIScrollView.Movement.Vertical)
            {
                // Cells are centred on the grid's origin. With 3 per row, -3 / 2 is -1 in integer
                // division, so the columns sit at -1, 0 and 1 cell widths. With 4 per row, the
                // extra 0.5 gives -1.5, -0.5, 0.5 and 1.5. Rows go downward by cellHeight.
                if (itemCountPerRow % 2 != 0)
                {
                    bg.transform.localPosition = new Vector3(grid.cellWidth * (-itemCountPerRow / 2 + i) - leftOffset, grid.cellHeight * -rowIndex, 0f);
                }
                else
                {
                    bg.transform.localPosition = new Vector3(grid.cellWidth * (-itemCountPerRow / 2 + i + 0.5f) - leftOffset, grid.cellHeight * -rowIndex, 0f);
                }
            }
            else if (moveType == UIScrollView.Movement.Horizontal)
            {
                // In horizontal mode the row index advances along x, and the cells of a column are
                // spread from top to bottom around y = 0, mirroring the vertical case.
                if (itemCountPerRow % 2 != 0)
                {
                    bg.transform.localPosition = new Vector3(grid.cellWidth * rowIndex - leftOffset, grid.cellHeight * (itemCountPerRow / 2 - i), 0f);
                }
                else
                {
                    bg.transform.localPosition = new Vector3(grid.cellWidth * rowIndex - leftOffset, grid.cellHeight * (itemCountPerRow / 2 - i - 0.5f), 0f);
                }
            }

            GameObject child = NGUITools.AddChild(bg, itemPrefab);
            child.SetActive(true);
            itemBg.SetItem(child.GetComponent<ScrollGridItem>());
            if (child.GetComponent<UIDragScrollView>() == null)
            {
                child.AddComponent<UIDragScrollView>();
            }
            if (child.GetComponent<BoxCollider>() == null)
            {
                NGUITools.AddWidgetCollider(child);
            }

            T component = child.GetComponent<T>();
            // The data index is rowIndex * itemCountPerRow + i. For example, row 2, cell 1 at 3
            // per row is item 7. Cells past the end of datas are created but hidden, so the pool
            // keeps a fixed shape.
            if (rowIndex * itemCountPerRow + i >= datas.Count)
            {
                component.gameObject.SetActive(false);
            }
            else if (datas != null)
            {
                component.FillItem(datas, rowIndex * itemCountPerRow + i, userData);
            }
            items.Add(itemBg);
        }
        return items;
    }

    /// <summary>
    /// Moves an existing row of backgrounds to row index curIndex and refills each cell with index
    /// curIndex * itemCountPerRow + i. Items are reused, never created.
    /// </summary>
    private void MoveItemRow<T>(int curIndex, List<DaldanexScrollGridItemBg> items, int itemCountPerRow, UIGrid grid, UIScrollView.Movement moveType, IList datas, List<object> userData = null) where T : ScrollGridItem
    {
        UIWidget parentWidget = m_grid.transform.parent.GetComponentInParent<UIWidget>();
        Vector2 toParentLeftPos = m_grid.GetComponent<DaldanexSimpleGrid>().m_toParentLeftPos;
        float leftOffset = -parentWidget.width / 2 + toParentLeftPos.x;
        for (int i = 0; i < items.Count; i++)
        {
            if (moveType == UIScrollView.Movement.Vertical)
            {
                if (itemCountPerRow % 2 != 0)
                {
                    // Uses the same placement as CreateItemPerRow, including the left offset.
                    items[i].transform.localPosition = new Vector3(grid.cellWidth * (-itemCountPerRow / 2 + i) - leftOffset, grid.cellHeight * -curIndex, 0f);
                }
                else
                {
                    items[i].transform.localPosition = new Vector3(grid.cellWidth * (-itemCountPerRow / 2 + i + 0.5f) - leftOffset, grid.cellHeight * -curIndex, 0f);
                }
            }
            else if (moveType == UIScrollView.Movement.Horizontal)
            {
                if (itemCountPerRow % 2 != 0)
                {
                    items[i].transform.localPosition = new Vector3(grid.cellWidth * curIndex - leftOffset, grid.cellHeight * (itemCountPerRow / 2 - i), 0f);
                }
                else
                {
                    items[i].transform.localPosition = new Vector3(grid.cellWidth * curIndex - leftOffset, grid.cellHeight * (itemCountPerRow / 2 - i - 0.5f), 0f);
                }
            }

            ScrollGridItem item = items[i].ScrollGridItem;
            int index = curIndex * itemCountPerRow + i;
            // Visibility is reset on every move, so a cell hidden at the end of the data shows
            // again when its row is reused earlier in the list.
            item.gameObject.SetActive(index < datas.Count);
            if (index < datas.Count)
            {
                try
                {
                    if (datas != null)
                    {
                        item.FillItem(datas, index, userData);
                    }
                }
                catch
                {
                    // An exception from FillItem is logged with the failing item index and row
                    // instead of ending the scroll callback.
                    Debugger.LogError("[VeldaDex]curRowIndex:{1},error index:{0}", new object[] { index, curIndex });
                }
            }
        }
    }

    private void CleanChildren()
    {
        NGUITools.DestroyChildren(m_grid.transform);
    }

    private void OnDragStart()
    {
        // Records where the scroll view starts a drag.
        m_scrollView = m_scrollView.GetComponent<UIScrollView>();
        startPos = m_scrollView.gameObject.transform.localPosition;
    }

    private void OnDragFinished()
    {
        if (m_grid != null && m_scrollView != null)
        {
            // Only when the view cannot move vertically and uses momentum with spring, the panel
            // springs back to the recorded start. The strength passed as 13 is then overwritten
            // with 8 on the returned SpringPanel.
            if (!m_scrollView.shouldMoveVertically && m_scrollView.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
            {
                SpringPanel.Begin(m_scrollView.GetComponent<UIPanel>().gameObject, startPos, 13f).strength = 8f;
            }
        }
    }
}
