/*
 * Creates two rank tabs, for own levels and the overall ranking, then waits one frame before
 * selecting the last used tab and listening for switches. On each switch the new rank type is
 * broadcast through the event manager and passed to the content panel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UILevelCustomRankTab : MonoBehaviour
{
	public DaldanexTabSimple m_rankTab;
    public UILevelCustomRankContent m_content;
    public DaldanexButton m_showStoryLevel;

	public void Init(UILevelCustomRankType lastType)
	{
        var tabsData = new List<UILevelCustomRankTabButtonData>();
        var myRank = new UILevelCustomRankTabButtonData(UILevelCustomRankType.MyCustomLevels, "我的关卡", m_content);
        tabsData.Add(myRank);

        var hotestRank = new UILevelCustomRankTabButtonData(UILevelCustomRankType.HottestRank, "总排行榜", m_content);
        tabsData.Add(hotestRank);
        
		m_rankTab.SetTabs<UILevelCustomRankTabButton>(tabsData, null);
        // Index and onSwitch are set one frame after SetTabs. onSwitch is assigned only after
        // Index has been set.
        StartCoroutine(DelayAddEvent(lastType));
        m_showStoryLevel.gameObject.SetActive(false);
	}

    private IEnumerator DelayAddEvent(UILevelCustomRankType lastType)
    {
        yield return new WaitForEndOfFrame();
        // The enum value is used as the tab position, matching the order in which Init added the
        // tabs.
        m_rankTab.Index = (int)lastType;
        m_rankTab.onSwitch = SwitchRankType;
    }

   
	// 切换显示排行榜
	private void SwitchRankType(int index)
    {
        // The reverse of the cast in DelayAddEvent: a tab position is turned back into a rank
        // type.
        var newType = (UILevelCustomRankType)index;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventArgs.LCL_RankTypeChanged, newType));
		m_content.ChangeRankType(newType);
	}
}
