/*
 * Grid item that names its icon's GameObject after the data element's string form.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DemoLayoutItem : ScrollGridItem
{
    public DaldanexIcon m_icon;

    public override void FillData(IList datas, int index)
    {
        m_icon.name = datas[index].ToString();
    }
}
