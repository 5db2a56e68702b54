/*
 * Adds m_count UILabel children numbered from 0 to a simple scroll grid, then calls Refresh and
 * ContentFormat once after all are added.
 */
using UnityEngine;

public class DemoDaldanexScrollGridSimple : MonoBehaviour
{
    public DaldanexScrollGridSimple m_scrollGrid;

    void Start()
    {
        for (int i = 0; i < m_count; i++)
        {
            UILabel btn = m_scrollGrid.AddChild<UILabel>();
            btn.text = i.ToString();
        }
        m_scrollGrid.Refresh();
        m_scrollGrid.ContentFormat();
    }

    public int m_count = 10;
}
