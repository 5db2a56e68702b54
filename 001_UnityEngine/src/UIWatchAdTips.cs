/*
 * Runs a revive offer panel. On START_WATCH_AD_TIPS_SHOW it reloads its translated texts, reads a
 * FailedReason from the event, fills in the title and tip, then slides in and shows a ripple
 * effect. Cancel raises START_BATTLE_ADD_TIP_CANCLE and hides the panel. A successful rewarded
 * video hides it and raises START_BATTLE_REVIVE and then START_BATTLE_READY. Hiding, whether from
 * cancel, an ad or START_WATCH_AD_TIPS_HIDE, plays a hide tween whose finish callback deactivates
 * the panel. The show and hide tweens are picked in OnAwaked by their tweenGroup, so both must
 * exist on m_tweensObj before any show or hide.
 */
using UnityEngine;

public class UIWatchAdTips : UIBase
{
    public UIButton m_cancelBtn;
    public UIButton m_watchAdBtn;
    public UIGrid m_btnGrid;
    public DaldanexLabel m_failTips;
    public DaldanexLabel m_title;
    public UIRippleEffect m_uiRippleEffect;

    public GameObject m_tweensObj;

    TweenPosition m_showTween;
    TweenPosition m_hideTween;

    private FailedReason m_failedReason;

    private string m_noLifeTitle = "";
    private string m_noLifeTips = "";
    private string m_timeUpTips = "";
    private string m_timeUpTitle = "";
    private string m_moreTimeTitle = "";
    private string m_moreTimeTips = "";
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] {
            new SysEventData(START_WATCH_AD_TIPS_SHOW, OnShowAdTips),
            new SysEventData(START_WATCH_AD_TIPS_HIDE, OnHideAdTips),
        };
    }

    protected override void OnAwaked() 
    {
        // Group 0 is the show tween and group 1 the hide tween. If several share a group, the last
        // one found wins.
        var tweens = m_tweensObj.GetComponents<TweenPosition>();
        foreach (var tp in tweens)
        {
            if (tp.tweenGroup == 0)
            {
                m_showTween = tp;
            }

            if (tp.tweenGroup == 1)
            {
                m_hideTween = tp;
            }
        }
        Hide();
    }

    protected override void OnStarted()
    {
        UIEvent();
    }

    /// <summary>
    /// This runs on every show, so the texts follow the current language and the current constant.
    /// </summary>
    void LoadFromData()
    {
        m_noLifeTitle = DICT_COMMON_LABEL.Para[37].DESCRIPTION;
        m_noLifeTitle = DaldanexLabelLocalization.GetTranslageText(m_noLifeTitle);
        m_noLifeTips = DICT_COMMON_LABEL.Para[12].DESCRIPTION;
        m_noLifeTips = DaldanexLabelLocalization.GetTranslageText(m_noLifeTips);
        m_timeUpTips = DICT_COMMON_LABEL.Para[36].DESCRIPTION;
        
        m_timeUpTips = DaldanexLabelLocalization.GetTranslageText(m_timeUpTips);
        var addTime = DICT_CLINET_CONST.Para[11].VALUE0;
        // The constant fills the {0} slot of the translated time-up tip. For example, a VALUE0 of
        // 20 appears as 20 in the text.
        m_timeUpTips = string.Format(m_timeUpTips, addTime);
        m_timeUpTitle = DICT_COMMON_LABEL.Para[38].DESCRIPTION;
        m_timeUpTitle = DaldanexLabelLocalization.GetTranslageText(m_timeUpTitle);

    }

    private void UIEvent() 
    {
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = (x) =>
        {
            OnClick_Cancel();
        };

        UIEventListener.Get(m_watchAdBtn.gameObject).onClick = (x) =>
        {
            OnClick_WatchAD();
        };
    }


    void OnClick_Cancel()
    {
        Debugger.Log("[dev] OnClick_Cancel()");
        GameSystem.EventMgr.TriggerEvent(new GameEvent(START_BATTLE_ADD_TIP_CANCLE));
        OnHideAdTips();
    }

    void OnClick_WatchAD()
    {
        Advertise.Instance.ShowVideoAd(AdScene.BattleRevive, OnAdvertiseFinished);
    }

    void AfterHideTips()
    {        
        m_hideTween.enabled = false;
        Hide();
        
    }

    private bool OnShowAdTips(IEvent evt)
    {
        LoadFromData();
        // The event parameter must be a FailedReason value.
        m_failedReason = (FailedReason)evt.GetParam1();

        // The watch button is switched on only for reasons that call ShowWatchAdTips. For any
        // other reason it stays as OnHided left it, inactive.
        if (m_failedReason == FailedReason.TimeUp)
        {
            ShowWatchAdTips(m_timeUpTitle, m_timeUpTips);     
        }
        else if(m_failedReason == FailedReason.TriggerMine)
        {
            ShowWatchAdTips(m_noLifeTitle, m_noLifeTips);       
        }
        else if (m_failedReason == FailedReason.MoreThan1Min)
        {
            ShowWatchAdTips(m_moreTimeTitle, m_moreTimeTips);
        }
        // The grid is re-laid out after the button may have been switched on.
        m_btnGrid.Reposition();

        // This stops a hide tween that may still be running, so its finish callback cannot close
        // the panel just shown.
        m_hideTween.enabled = false;
        Show();
        m_uiRippleEffect.Show();
        return false;
    }

    void ShowWatchAdTips(string title, string tips) 
    {
        m_title.Text = title;
        m_failTips.Text = tips;
        m_watchAdBtn.gameObject.SetActive(true);
    }

    private bool OnHideAdTips(IEvent evt = null)
    {
        Debugger.LogDebug("[dev] OnHideAdTips()");
        // The finish callback is set before the tween restarts, so the panel is deactivated only
        // once the slide-out completes.
        m_hideTween.SetOnFinished(AfterHideTips);
        m_hideTween.ResetToBeginning();
        m_hideTween.PlayForward();
        m_uiRippleEffect.Hide();
        return false;
       
    }

    void OnAdvertiseFinished(bool result)
    {
        Debugger.LogWarning("[dev] 广告结束 是否需要复活 {0}", result);
        if (result)
        {
            // The panel starts hiding before the revive and ready events are raised. A failed or
            // skipped ad leaves the panel open.
            OnHideAdTips();
            GameSystem.EventMgr.TriggerEvent(new GameEvent(START_BATTLE_REVIVE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(START_BATTLE_READY));
            
        }
        
    }


    protected override void OnShowed(IEvent evt)
    {
        Debugger.LogDebug("[dev] OnShowed()");
        m_showTween.ResetToBeginning();
        m_showTween.PlayForward();
    }

    protected override void OnHided(IEvent evt)
    {
        Debugger.LogDebug("[dev] UIWatchAdTips OnHide()");
        // Hiding switches the button off and clears the reason, so every show starts from a known
        // state.
        m_watchAdBtn.gameObject.SetActive(false);
        m_failedReason = FailedReason.None;
    }

}
