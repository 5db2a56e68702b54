/*
 * Rank panel that RoleRankSys initializes once its scene loads. It hands the enter-rank response
 * to the reward and timer widgets, builds a one-tab bar, and routes tab switches to the content
 * list's ChangeRankType.
 */
using csproto;
using System.Collections.Generic;

public class UIRoleRank : UIBase
{

    /// <summary>
    /// 段位切换按钮  赛季积分排行榜
    /// </summary>
    public DaldanexTabSimple m_rankTab;

    
    /// <summary>
    /// 奖励界面
    /// </summary>
    public UIRankReward m_rankReward;

    /// <summary>
    /// 计时时间
    /// </summary>
    public UIRankTime m_rankTime;


    private UIRoleRankContent m_rankContent;


    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] { };
    }


    protected override void OnStarted()
    {
        UIEvents();
    }


    public void Init(CSResEnterRankSys enterRankResp)
    {
        m_rankReward.Init(enterRankResp);
        m_rankTime.Init(enterRankResp);

        var tabNames = new List<string>();
        tabNames.Add("赛季积分榜");

        m_rankTab.SetTabs<UIRoleRankTab>(tabNames);

        m_rankContent = m_rankTab.m_content.GetComponent<UIRoleRankContent>();

        // Assigned before Index is set, so the switch handler is in place when the first tab is
        // selected.
        m_rankTab.onSwitch = m_rankContent.ChangeRankType;

        m_rankTab.Index = 0;

    }


    private void UIEvents()
    {


    }

}
