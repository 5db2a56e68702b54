/*
 * Reward icon entry: the list item at the index is an int id, whose tile icon texture is loaded
 * into m_icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRankRewardItem : ScrollGridItem
{
    [SerializeField] UITexture m_icon;
    private int m_id;
    override public void FillData(IList datas, int index)
    {
        m_id = (int)datas[index];
        m_icon.mainTexture = MapEditorTools.LoadTileIconTexture(m_id);
    }
}
