/*
 * Fills one goods cell of an order with the icon of the needed item found at its index in the
 * bound list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIBusinessmanItem_Goods : UIPrefab {

    public Image m_icon;
    [System.NonSerialized]
    ObjOrderNeedItem m_csTtem;
    protected override void SetData_Inherit(IList datas, int index)
    {
        m_csTtem = datas[index] as ObjOrderNeedItem;
        TT2Helper.LoadSprite(m_icon, TT2Helper.GetPrefabIcon(m_csTtem.m_itemId));
    }
}
