/*
 * Market entry button that shows a red dot until the market has been entered. It adds a
 * NewDayStart handler to the base class's event map; that handler resets the market's daily state,
 * re-evaluates the red dot and replays the button tween. A click hides the dot and records the
 * visit in the saved market data. Overriding OnClickHideBusinessmanUI to false keeps the
 * businessman UI open when this button is clicked.
 */
using static GameSystem;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class UIMarketButton : UIPopoutButton
{
    public DOTweenAnimation m_tween;
    public Image m_redDot;

    public override bool OnClickHideBusinessmanUI { get => false; }

    protected override void OnStarted()
    {
        base.OnStarted();
        ShowRedDot();
    }

    protected override List<SysEventData> GetUIEventMap_()
    {
        // Appends to the base list so the inherited event subscriptions stay in place.
        List<SysEventData> uIMaps = base.GetUIEventMap_();

        uIMaps.Add(new SysEventData(EEventType.NewDayStart, OnNewDay));
        return uIMaps;
    }

    protected override void BtnOnClickListener()
    {
        base.BtnOnClickListener();
        HideRedDot();
        Singleton<GameSaver>.Instance.Recoder.m_market.OnEnterMarket();
    }

    bool OnNewDay(IEvent evt)
    {
        Singleton<GameSaver>.Instance.Recoder.m_market.OnNewDay();
        ShowRedDot();
        // The tween only runs when one is assigned; DORestart replays it from the beginning.
        PlayMarketBtnAmin();
        return false;
    }

    void ShowRedDot()
    {
        TT2Helper.SetGameObjectActive(m_redDot, !Singleton<GameSaver>.Instance.Recoder.m_market.m_hadEnterMarket);
    }

    void HideRedDot()
    {
        TT2Helper.SetGameObjectActive(m_redDot, false);
    }

    void PlayMarketBtnAmin()
    {
        if(m_tween != null)
        {
            m_tween.DORestart();
        }
    }
}
