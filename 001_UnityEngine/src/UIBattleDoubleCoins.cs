/*
 * Runs a pop-up that offers to double the coins of a finished PvE round in return for watching a
 * rewarded video ad. The START_PVE_DOUBLE_COINS_SHOW event supplies a GameRecord, and the pop-up
 * displays its TotalCoins. Cancel hides the frame and moves the battle to the End state. A
 * successful ad raises START_PVE_GAME_DOUBLE_COINS and then rereads TotalCoins from the same
 * record. The ad button and tip stay hidden until the next show event. Hiding clears the stored
 * record.
 */
using UnityEngine;

public class UIBattleDoubleCoins : UIBase
{
    public DaldanexPopFrameSimple m_popFrame;
    public UIGrid m_btnGrid;
    public UIButton m_cancel;
    public UIButton m_watchAD;
    public DaldanexLabel m_coinsCount;
    public DaldanexLabel m_doubleTips;

    public UIRippleEffect m_uiRippleEffect;

    private GameRecord m_gameRecord;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData(START_PVE_DOUBLE_COINS_SHOW, OnDoubleCoinsShow),
        };
    }

    protected override void OnAwaked()
    {
        Hide();
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    void UIEvents()
    {
        UIEventListener.Get(m_cancel.gameObject).onClick = (x) =>
        {
            OnClick_Cancel();
        };
        UIEventListener.Get(m_watchAD.gameObject).onClick = (x) =>
        {
            OnClick_DoubleCoins();
        };
        
    }
    void OnClick_Cancel()
    {
        HideUI();
        BattleStateSys.Instance.ChangeState(BattleStateID.End);
    }

    void OnClick_DoubleCoins()
    {
        Advertise.Instance.ShowVideoAd(AdScene.DoubleCoins, OnAdvertiseFinished);
    }

    bool OnDoubleCoinsShow(IEvent evt)
    {
        m_gameRecord = (GameRecord)evt.GetParam1();
        // A null record leaves the panel hidden. The handler returns false in both cases.
        if (m_gameRecord != null)
        {
            m_coinsCount.Text = m_gameRecord.TotalCoins.ToString();
            ShowADBtn(true);
            m_doubleTips.gameObject.SetActive(true);
            Show();
        }
        return false;

    }

    void OnAdvertiseFinished(bool result)
    {
        if (result)
        {
            // The event is raised before the label is refreshed, so the label picks up any change
            // a listener makes synchronously to the shared record.
            GameSystem.EventMgr.TriggerEvent(new GameEvent(START_PVE_GAME_DOUBLE_COINS));
            // The record may already be null here, because OnHided clears it if the panel closed
            // while the ad was playing.
            if (m_gameRecord != null)
                m_coinsCount.Text = m_gameRecord.TotalCoins.ToString();
            ShowADBtn(false);
            m_doubleTips.gameObject.SetActive(false);
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        m_popFrame.Show();
        m_uiRippleEffect.Show();

    }

    protected override void OnHided(IEvent evt)
    {
        // Clearing the record means a late ad callback can no longer write the old total into the
        // label.
        m_gameRecord = null;
        m_uiRippleEffect.Hide();
    }

    void HideUI()
    {
        m_popFrame.Hide();
        Hide();
    }

    void ShowADBtn(bool b)
    {
        m_watchAD.gameObject.SetActive(b);
        // The grid is re-laid out after the button is toggled, so the remaining buttons close the
        // gap or make room.
        m_btnGrid.Reposition();
    }
}
