/*
 * Grid cell that passes the ItemData at its index to the wrapped UIItem.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIOfflineItem : UIPrefab
{
    public UIItem m_item;

    protected override void SetData_Inherit(IList datas, int index)
    {
        ItemData itemData = datas[index] as ItemData;
        m_item.SetData(itemData);
    }
}
