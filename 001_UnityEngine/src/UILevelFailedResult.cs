/*
 * Runs the failure result screen of a level battle. A ShowFailedResult event opens it and fills
 * the shared UIResult panel with the game result and a title chosen by failure reason. The screen
 * then offers exit, restart and share. Exit and restart may first show an interstitial ad, decided
 * by how many times the screen has been shown and how many restarts were clicked. Both ad
 * callbacks carry on whatever their result, and hiding the screen clears the panel and zeroes its
 * score roll.
 */
using csproto;
using UnityEngine;

public class UILevelFailedResult : UIBase
{
    public UIResult m_uiResult;

    public DaldanexButton m_resetBtn;
    public DaldanexButton m_exitBtn;
    public DaldanexButton m_shareBtn;

    private string m_levelInfoStr;
    private string m_timeInfoStr;
    private string m_mineInfoStr;

    int m_clickRestartCount;
    public int m_uncoverCount;

    int m_showCount;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] eventmap = new SysEventData[]
        {
            new SysEventData(SystemEventKind.ShowFailedResult, OnShowFailedResult)
        };

        return eventmap;
    }

    protected override void OnAwaked()
    {
        m_shareBtn.gameObject.SetActive(false);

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
        UIEventListener.Get(m_exitBtn.gameObject).onClick = (o) =>
        {
            OnClick_ExitGame();
        };

        UIEventListener.Get(m_resetBtn.gameObject).onClick = (o) =>
        {              
            OnClick_ResetGame();
        };

        UIEventListener.Get(m_shareBtn.gameObject).onClick = (o) =>
        {
            OnClick_ShareGame();
        };
    }

    void OnClick_ExitGame()
    {
        // m_showCount is raised in OnShowed, so the ad appears on the third, sixth and later
        // multiples of three; the first two showings exit straight away.
        if (m_showCount % 3 == 0)
        {
            Singleton<Advertise>.Instance.ShowInterAd(AdScene.ExitBattle, AfterExitInterAd);
        }
        else
        {
            ExitBattle();
        }
    }

    void AfterExitInterAd(bool result)
    {
        ExitBattle();
    }

    void ExitBattle()
    {
        // Closing order matters: announce the close, reset the battle state to None, then hide
        // this screen.
        GameEvent evt = new GameEvent(SystemEventKind.CloseFailedResult);
        GameSystem.EventMgr.TriggerEvent(evt);

        LevelBattleStateSys.Instance.ChangeState(BattleStateID.None);

        Hide();
    }

    void OnClick_ResetGame()
    {
        m_clickRestartCount++;
        Debugger.LogWarning("[tovel] 第{0}次点击 重新开始  翻开格子操作次数 {1} ", m_clickRestartCount, m_uncoverCount);
        // An ad needs an uncover count of at least 5 and a click count divisible by three, e.g.
        // the third restart click after 7 uncovers. Otherwise the restart runs at once through the
        // same callback with true.
        if (m_uncoverCount>=5&& m_clickRestartCount%3==0)
        {
            Singleton<Advertise>.Instance.ShowInterAd(AdScene.Restart, OnInterAdFInished);
        }
        else
        {
            OnInterAdFInished(true);
        }
    }

    void OnInterAdFInished(bool result)
    {              
        GameEvent evt = new GameEvent(SystemEventKind.LevelBattleRestart);
        GameSystem.EventMgr.TriggerEvent(evt);
        Hide();
    }

    void OnClick_ShareGame()
    {
        GameEvent evt = new GameEvent(SystemEventKind.CaptureFailedResult);
        GameSystem.EventMgr.TriggerEvent(evt);

    }

    
    bool OnShowFailedResult(IEvent evt)
    {
        // Param2 holds the uncover count used by the restart ad rule, and Param1 holds the
        // GameResult.
        m_uncoverCount = (int)evt.GetParam2();

        GameResult gameResult = (GameResult)evt.GetParam1();

        string title = string.Empty;
        // TimeUp and TriggerMine each have their own title entry; any other reason falls back to a
        // third entry.
        if (gameResult.m_failedReason == FailedReason.TimeUp)
        {
            title = DICT_COMMON_LABEL.Para[31].DESCRIPTION;
        }
        else if (gameResult.m_failedReason == FailedReason.TriggerMine)
        {
            title = DICT_COMMON_LABEL.Para[32].DESCRIPTION;
        }
        else
        {
            title = DICT_COMMON_LABEL.Para[13].DESCRIPTION;
        }
        m_uiResult.SetTitle(title);

       
        m_uiResult.ShowResult(gameResult);
        Show();

        return false;
    }

    protected override void OnShowed(IEvent evt)
    {
        // Counts each showing for the exit ad rule.
        m_showCount++;

        Singleton<Advertise>.Instance.ShowAppRating();
    }

    protected override void OnHided(IEvent evt)
    {
        // Hiding the panel snaps its score to the target, then ResetLastScore zeroes it, so the
        // next result rolls up from 0.
        m_uiResult.OnHided();
        m_uiResult.ResetLastScore();
    }
}
