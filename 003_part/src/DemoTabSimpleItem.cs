/*
 * Declares an empty abstract tab item base on ScrollGridItem, and a tab item that shows its int
 * data as the icon count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class DaldanexTabItem : ScrollGridItem
{
}

public class DemoTabSimpleItem : DaldanexTabItem
{
    public DaldanexIcon m_icon;

    public override void FillData(IList datas,int index)
    {
        m_icon.Count = (int)datas[index];
    }
}
