/*
 * Data for one rank tab: the rank type it selects, its label and the content panel.
 * UILevelCustomRankTab creates one per tab for SetTabs.
 */
using UnityEngine;

public class UILevelCustomRankTabButtonData
{
    public UILevelCustomRankType m_rankType;
    public string m_btnName;
    public UILevelCustomRankContent m_rankContent;

	public UILevelCustomRankTabButtonData(UILevelCustomRankType rankType, string btnName, UILevelCustomRankContent rankContent)
    {
        m_rankType = rankType;
        m_btnName = btnName;
        m_rankContent = rankContent;
    }
}
