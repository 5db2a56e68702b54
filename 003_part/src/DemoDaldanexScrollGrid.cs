/*
 * Builds the integers 0 to m_count-1 (103 by default) and passes them to the scroll grid as
 * DemoScrollGridItem cells.
 */
using System.Collections.Generic;
using UnityEngine;

public class DemoDaldanexScrollGrid : MonoBehaviour
{
    public DaldanexScrollGrid m_scrollGrid;

    void Start()
    {
        List<int> lists = new List<int>();
        for (int i = 0; i < m_count; i++)
        {
            lists.Add(i);
        }
        m_scrollGrid.CreateChildren<DemoScrollGridItem>(lists, null);
    }

    public int m_count = 103;
}
