/*
 * Runs the failure result panel. The START_PVE_SHOW_FAILED_RESULT event supplies a GameResult, and
 * the panel picks a title from the failure reason, fills the result view and counts how many times
 * it has been shown. The exit and reset buttons show an interstitial ad on every third showing and
 * otherwise continue at once. Exit switches the battle to the None state and raises
 * START_SHOW_BATTLE_UI. Reset raises START_RESET_BATTLE. Both paths hide the panel, and hiding
 * tells the result view to clear itself.
 */
using UnityEngine;

public class UIFailedResult : UIBase
{
    public UIResult m_uiResult;
    public DaldanexButton m_resetBtn;
    public DaldanexButton m_exitBtn;

    private string m_levelInfoStr;
    private string m_timeInfoStr;
    private string m_mineInfoStr;
    /// <summary>
    /// This counter is never reset in this class, so it counts every showing for the life of the
    /// component.
    /// </summary>
    private int m_showTime;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(START_PVE_SHOW_FAILED_RESULT, OnShowFailedResult),
        };
    }

    protected override void OnAwaked()
    {

        Hide();
    }
    protected override void OnStarted()
    {
        LoadConst();
        UIEvents();
    }

    void LoadConst()
    {
        m_levelInfoStr = DICT_COMMON_LABEL.Para[33].DESCRIPTION;
        m_timeInfoStr = DICT_COMMON_LABEL.Para[19].DESCRIPTION;
        m_mineInfoStr = DICT_COMMON_LABEL.Para[20].DESCRIPTION;
    }

    void UIEvents()
    {

        UIEventListener.Get(m_exitBtn.gameObject).onClick = (x) =>
        {
            OnClick_ExitGame();
        };

        UIEventListener.Get(m_resetBtn.gameObject).onClick = (x) =>
        {
            OnClick_ResetGame();
        };
    }

    void OnClick_ExitGame()
    {
        // The counter is 1 on the first showing, so the ad is shown on the 3rd, 6th, 9th showing
        // and so on. Otherwise the callback is invoked directly with true.
        if (m_showTime % 3 == 0)
        {
            Advertise.Instance.ShowInterAd(AdScene.ExitBattle, OnExitBattleInterAdFInished);
        }
        else 
        {
            OnExitBattleInterAdFInished(true);
        }
        
    }

    /// <summary>
    /// The ad result is not checked, so the battle is left whether or not the ad played.
    /// </summary>
    void OnExitBattleInterAdFInished(bool result = true)
    {
        BattleStateSys.Instance.ChangeState(BattleStateID.None);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(START_SHOW_BATTLE_UI));
        Hide();
    }

    void OnClick_ResetGame()
    {
        if (m_showTime % 3 == 0)
        {
            Advertise.Instance.ShowInterAd(AdScene.Restart, OnInterAdFInished);
        }
        else
        {
            OnInterAdFInished(true);
        }
        
    }

    void OnInterAdFInished(bool result)
    {
        // As with exit, the reset event is raised whatever result the ad reported.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(START_RESET_BATTLE));
        Hide();
    }

    void OnClick_ShareGame()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(START_SHARE_BATTLE_RESULT));
    }
    bool OnShowFailedResult(IEvent evt)
    {
        m_showTime++;
        Debugger.Log("[dev] 第{0}次显示无尽模式失败面板",m_showTime);
        GameResult gameResult = (GameResult)evt.GetParam1();

        string titleStr = "";
        // Time-up and mine failures get their own titles. Any other reason falls back to a common
        // entry.
        if (gameResult.m_failedReason == FailedReason.TimeUp)
        {
            titleStr = DICT_COMMON_LABEL.Para[31].DESCRIPTION;
        }
        else if (gameResult.m_failedReason == FailedReason.TriggerMine)
        {
            titleStr = DICT_COMMON_LABEL.Para[32].DESCRIPTION;
        }
        else 
        {
            titleStr = DICT_COMMON_LABEL.Para[13].DESCRIPTION;   
        }
        m_uiResult.SetTitle(titleStr);
        m_uiResult.ShowResult(gameResult);
        Show();
        return false;
    }

    protected override void OnShowed(IEvent evt)
    {
        // App rating is requested every time the panel appears.
        Advertise.Instance.ShowAppRating();

    }

    protected override void OnHided(IEvent evt)
    {
        // The result view is told it was hidden and its last score is reset, so the next showing
        // starts fresh.
        m_uiResult.OnHided();
        m_uiResult.ResetLastScore();
    }
}
