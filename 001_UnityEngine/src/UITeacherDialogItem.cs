/*
 * Grid cell that takes the ItemData at its index in the grid's list and passes it to its child
 * UIItem when one is assigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITeacherDialogItem : UIPrefab
{
    public UIItem m_item;

    [System.NonSerialized]
    ItemData m_data;

    protected override void SetData_Inherit(IList datas, int index)
    {
        m_data=datas[index] as ItemData;
        if(m_item)
        {
            m_item.SetData(m_data);
        }
    }
}
