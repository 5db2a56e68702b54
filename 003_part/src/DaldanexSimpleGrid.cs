/*
 * Pins a UIGrid at a fixed offset from the top-left corner of the nearest UIWidget above it. It
 * places the grid on start, on enable, and whenever that widget's size changes. It also offers
 * helpers to spawn children from a prefab, clear them, and rerun the grid layout.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(UIGrid))]
public class DaldanexSimpleGrid : VeldaDexBase
{
    UIGrid m_grid;
    List<GameObject> m_children = new List<GameObject>();

    int m_parentHeight;
    int m_parentWidth;
    public Vector2 m_toParentLeftPos;

    /// <summary>
    /// The search starts at the grid's parent, so a widget on the grid's own object is ignored. It
    /// is evaluated again on every read.
    /// </summary>
    UIWidget m_parent {
        get { return m_grid.transform.parent.GetComponentInParent<UIWidget>(); }
    }

    void Awake()
    {
        m_name = "DaldanexBase - SimpleGrid";

        // Get Components
        m_grid = (UIGrid)GetNGUIComponent(NGUIType.UIGrid);
    }

    protected override void OnStart()
    {
        base.OnStart();

        setGridPosition();
    }

    void OnEnable()
    {
        setGridPosition();
    }

    void OnDisable()
    {
    }

    void Update()
    {
        if (m_parent == null)
        {
            return;
        }

        // The cached size is updated only inside setGridPosition, so each resize triggers one
        // reposition.
        if (m_parentHeight != m_parent.height || m_parentWidth != m_parent.width)
        {
            setGridPosition();
        }
    }

    private void setGridPosition()
    {
        if (m_grid.transform.parent == null)
        {
            return;
        }

        if (m_parent == null)
        {
            return;
        }

        m_parentHeight = m_parent.height;
        m_parentWidth = m_parent.width;

        // The widget's centre is the local origin, so half the width left and half the height up
        // reach its top-left corner. For example, a 400×300 parent with offset (10, 20) gives
        // (-190, 130). Integer division rounds odd sizes toward zero.
        float x = -m_parent.width / 2 + m_toParentLeftPos.x;
        float y = m_parent.height / 2 - m_toParentLeftPos.y;
        m_grid.transform.localPosition = new Vector3(x, y, 0);
    }

    public void CleanChildren()
    {
        NGUITools.DestroyChildren(m_grid.transform);
        m_children.Clear();
    }

    /// <summary>
    /// This only instantiates the prefab under the grid. Reset runs the grid's Reposition to lay
    /// the children out.
    /// </summary>
    public T AddChild<T>(GameObject prefab)
    {
        GameObject child = NGUITools.AddChild(m_grid.gameObject, prefab);
        m_children.Add(child);
        T component = child.GetComponent<T>();
        return component;
    }

    public void Reset()
    {
        m_grid.Reposition();
    }
}
