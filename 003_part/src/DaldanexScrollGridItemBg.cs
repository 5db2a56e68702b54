/*
 * Wraps one ScrollGridItem as the cell object that a grid positions and recycles. Assigning an
 * item reparents it under this object at local zero, and FillItem forwards data only when an item
 * is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaldanexScrollGridItemBg : MonoBehaviour
{
    private ScrollGridItem m_scrollGridItem;
    public ScrollGridItem ScrollGridItem
    {
        get
        {
            return m_scrollGridItem;
        }

        set
        {
            m_scrollGridItem = value;
            m_scrollGridItem.transform.SetParent(this.transform);
            m_scrollGridItem.transform.localPosition = Vector3.zero;
        }
    }

    public void SetItem(ScrollGridItem item)
    {
        ScrollGridItem = item;
    }

    public void FillItem(IList data, int idx,List<object> userData)
    {
        if (ScrollGridItem != null)
        {
            ScrollGridItem.FillItem(data, idx, userData);
        }
    }
}
