/*
 * Coin popup shown at the end of a level. The LevelFinishedBegin event carries a GameRecord whose
 * TotalCoins fill the label; the popup opens with the watch-ad button visible and the collect
 * button hidden. Update reveals the collect button after about three seconds of summed frame time.
 * A successful rewarded video raises DoubleCoinsBegin, reloads the coin label, hides the ad button
 * and shows collect at once. Collecting raises LevelFinishedEnd and hides the popup; while no
 * video was watched, every third collect click first plays an interstitial ad.
 */
using UnityEngine;

public class UILevelBattleDoubleCoins : UIBase
{
    public DaldanexPopFrameSimple m_popFrame;
    public UIGrid m_btnGrid;
    public UIButton m_collect;
    public UIButton m_watchAD;
    public DaldanexLabel m_coinsCount;
    public DaldanexLabel m_doubleTips;

    GameRecord m_gameRecord;

    /// <summary>
    /// 是否显示了收集按钮
    /// </summary>
    bool m_showCollectBtn = false;
    /// <summary>
    /// 是否显示过广告
    /// </summary>
    bool m_showedAd = false;
    /// <summary>
    /// 显示收集按钮后等待的时间
    /// </summary>
    float m_waitedTime = 0;
    /// <summary>
    /// 点击收集按钮的次数
    /// </summary>
    int m_clickCollectCount = 0;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] { new SysEventData((int)Client.GameEventType.LevelFinishedBegin,OnDoubleCoinsShow), };
    }

    protected override void OnAwaked()
    {
        Hide();
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    void Update()
    {
        if (!m_showCollectBtn)
        {
            // Time is added in one frame and compared in a later one; at 60 fps the button appears
            // after roughly 180 frames.
            if (m_waitedTime >= 3)
            {
                ShowCollectBtn();
            }
            else
            {
                m_waitedTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// 显示收集按钮
    /// </summary>
    void ShowCollectBtn()
    {
        m_showCollectBtn = true;
        m_waitedTime = 0;
        m_collect.gameObject.SetActive(true);
        // NGUI's UIGrid repositions on its next update when repositionNow is set, which makes room
        // for the collect button.
        m_btnGrid.repositionNow = true;
    }

    /// <summary>
    /// 等待显示收集按钮
    /// </summary>
    void WaitCollectBtn()
    {
        m_collect.gameObject.SetActive(false);
        m_btnGrid.repositionNow = false;
        // Resetting the timer here restarts the three-second wait on every new popup.
        m_waitedTime = 0;
        m_showCollectBtn = false;
    }
    
    void UIEvents()
    {
        UIEventListener.Get(m_collect.gameObject).onClick = (GameObject x)=>{OnClick_Collect();};
        UIEventListener.Get(m_watchAD.gameObject).onClick = (GameObject x) => { OnClick_DoubleCoins(); };
    }

    void OnClick_Collect()
    {
        if (m_showedAd)
        {
            CollectCoins();
        }
        else
        {
            m_clickCollectCount++;
            Debugger.LogDebug("[dbg] 点击收集按钮{0}次", m_clickCollectCount);
            // Clicks 3, 6, 9 and so on play an interstitial ad first; the others collect straight
            // away.
            if (m_clickCollectCount % 3 == 0)
            {
                Debugger.LogDebug("[dbg] 点击收集按钮,播放插屏广告");
                Singleton<Advertise>.Instance.ShowInterAd(AdScene.NextLevel, OnInterADFinished);
            }
            else
            {
                CollectCoins();                
            }            
        }
    }

    void OnInterADFinished(bool result)
    {
        // Collects whatever the ad result is, so a failed ad still ends the popup.
        CollectCoins();
    }

    void CollectCoins()
    {
        // LevelFinishedEnd is raised before the popup hides.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)Client.GameEventType.LevelFinishedEnd));//收集完金币了，可以改变游戏状态到下一个状态
        HideUI();
    }

    void OnClick_DoubleCoins()
    {
        Singleton<Advertise>.Instance.ShowVideoAd(AdScene.DoubleCoins, OnVideoADFinished);
    }

    bool OnDoubleCoinsShow(IEvent evt)
    {
        // Hides the collect button and restarts its timer before the popup can become visible.
        WaitCollectBtn();
        m_gameRecord = (GameRecord)evt.GetParam1();
        // A null record leaves the popup hidden.
        if (m_gameRecord != null)
        {
            m_coinsCount.Text = m_gameRecord.TotalCoins.ToString();
            ShowADBtn(true);
            m_doubleTips.gameObject.SetActive(true);
            Show();
        }
        return false;
    }

    void OnVideoADFinished(bool result)
    {
        // A failed or skipped video leaves the popup unchanged, with the ad button still offered.
        if (result)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)Client.GameEventType.DoubleCoinsBegin));
            // TotalCoins is read again after DoubleCoinsBegin is raised, so any change its
            // listeners make to the record is shown.
            m_coinsCount.Text = m_gameRecord.TotalCoins.ToString();
            ShowADBtn(false);
            m_doubleTips.gameObject.SetActive(false);
            ShowCollectBtn();
            // Once set, collect clicks skip the click count and interstitial ads for the rest of
            // this showing.
            m_showedAd = true;
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        // Reset on every show, so each popup starts with the interstitial rule in force.
        m_showedAd = false;
        m_popFrame.Show();
    }

    protected override void OnHided(IEvent evt = null)
    {
        // The record is dropped on hide, so the next LevelFinishedBegin must supply a new one.
        m_gameRecord = null;
    }

    void HideUI()
    {
        m_popFrame.Hide();
        Hide();
    }

    void ShowADBtn(bool b)
    {
        m_watchAD.gameObject.SetActive(b);
        // Reposition lays the grid out immediately, unlike the deferred repositionNow flag.
        m_btnGrid.Reposition();
    }
}
