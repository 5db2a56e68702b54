/*
 * Grid item that shows its data element, which must be a boxed int, as the icon count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DemoScrollGridItem : ScrollGridItem
{
    public DaldanexIcon m_icon;

    public override void FillData(IList datas, int index)
    {
        m_icon.Count = (int)datas[index];
    }
}
