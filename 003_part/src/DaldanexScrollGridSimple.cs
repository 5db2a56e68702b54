/*
 * Configures an NGUI scroll view around a UIGrid and adds prefab children to it. Refresh, run from
 * OnStart once the panel, grid, scroll view and background have been checked, sizes the background
 * to m_widget. It picks the scroll direction from the grid arrangement, insets the panel by m_edge
 * and lays out the grid. AddChild and AddChildren create draggable children under the grid.
 * ContentFormat moves the grid so its first cell lines up with the edge of the clip region.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class DaldanexScrollGridSimple : VeldaDexBase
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
    public GameObject m_prefab;
    [Tooltip("边缘宽度")]
    public float m_edge;
    /// <summary>
    /// List of background objects.
    /// </summary>
    private List<GameObject> m_itemBg = new List<GameObject>();
    void Awake()
    {
        m_name = "DaldanexLogic - ScrollGridSimple";
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (!isComponentValid(m_panel)) return;
        if (!isComponentValid(m_grid)) return;
        if (!isComponentValid(m_scrollView)) return;
        if (!isComponentValid(m_backGround)) return;
        Refresh();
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

    T AddChild<T>(GameObject prefab)
    {
        // Each child gets UIDragScrollView and a widget-sized collider if the prefab lacks them,
        // so a drag on it scrolls the view. The returned value is the child's component of type T.
        GameObject child = NGUITools.AddChild(m_grid.gameObject, prefab);
        child.SetActive(true);

        if (child.GetComponent<UIDragScrollView>() == null)
        {
            child.AddComponent<UIDragScrollView>();
        }

        if (child.GetComponent<BoxCollider>() == null)
        {
            NGUITools.AddWidgetCollider(child);
        }
        T component = child.GetComponent<T>();
        return component;
    }

    List<T> AddChildren<T>(GameObject prefab, int count)
    {
        List<T> components = new List<T>();
        for (int i = 0; i < count; i++)
        {
            T t = AddChild<T>(prefab);
            components.Add(t);
        }
        return components;
    }

    public T AddChild<T>()
    {
        return AddChild<T>(m_prefab.gameObject);
    }

    public List<T> AddChildren<T>(int count)
    {
        return AddChildren<T>(m_prefab.gameObject, count);
    }

    public void CleanChildren()
    {
        NGUITools.DestroyChildren(m_grid.transform);
    }

    public void Refresh()
    {
        // Background size follows m_widget, so changing the widget size and calling Refresh
        // resizes both.
        m_backGround.width = m_widget.width;
        m_backGround.height = m_widget.height;

        m_panel.UpdateAnchors();
        // A grid that fills rows horizontally grows downward, so it scrolls vertically, and the
        // reverse holds for a vertical arrangement. Both branches inset all four panel anchors by
        // m_edge.
        if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            m_scrollView.movement = UIScrollView.Movement.Vertical;
            m_panel.topAnchor.Set(1.0f, -m_edge);
            m_panel.leftAnchor.Set(0.0f, m_edge);
            m_panel.rightAnchor.Set(1.0f, -m_edge);
            m_panel.bottomAnchor.Set(0f, m_edge);
        }
        else if (m_grid.arrangement == UIGrid.Arrangement.Vertical)
        {
            m_scrollView.movement = UIScrollView.Movement.Horizontal;
            m_panel.topAnchor.Set(1.0f, -m_edge);
            m_panel.leftAnchor.Set(0.0f, m_edge);
            m_panel.rightAnchor.Set(1.0f, -m_edge);
            m_panel.bottomAnchor.Set(0f, m_edge);
        }

        // Grid settings keep children in hierarchy order, place them without animation and count
        // inactive children, and then Reposition lays them out at once.
        m_scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;

        SpringPanel component = m_scrollView.GetComponent<SpringPanel>();
        if (component != null)
        {
            component.strength = 13f;
        }

        m_grid.sorting = UIGrid.Sorting.None;
        m_grid.animateSmoothly = false;
        m_grid.hideInactive = false;
        m_grid.repositionNow = true;
        m_grid.enabled = true;

        m_grid.Reposition();
    }

    public void ContentFormat()
    {
        if (!m_prefab)
            return;
        UIWidget component = m_prefab.GetComponent<UIWidget>();
        if (!component)
            return;

        if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
        {
            // baseClipRegion.w is the clip height. For a 400-high clip and 100-high items, y =
            // 150, so the first row's top edge meets the clip top at 200.
            m_grid.transform.localPosition = new Vector3(0, (m_panel.baseClipRegion.w - component.height) / 2, 0);
        }
        else if (m_grid.arrangement == UIGrid.Arrangement.Vertical)
        {
            // baseClipRegion.z is the clip width. For a 600-wide clip and 120-wide items, x =
            // -240, so the first column's left edge meets the clip's left edge at -300.
            m_grid.transform.localPosition = new Vector3((-m_panel.baseClipRegion.z + component.width) / 2, 0, 0);
        }
    }
}
