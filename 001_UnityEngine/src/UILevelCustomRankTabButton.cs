/*
 * Tab button that reads its UILevelCustomRankTabButtonData at the given index, keeps it in m_data
 * and shows its button name.
 */
using UnityEngine;
using System.Collections;

public class UILevelCustomRankTabButton : DaldanexTabItem
{
    public DaldanexLabel m_btnLabel;
    private UILevelCustomRankTabButtonData m_data;
    public override void FillData(System.Collections.IList data, int index)
    {
        m_data = (UILevelCustomRankTabButtonData)data[index];
        m_btnLabel.Text = m_data.m_btnName;
    }
}
