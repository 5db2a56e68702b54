/*
 * Runs the daily sign-in window. A SignUIShow event shows it, and each showing rebuilds one
 * UISignItem per DICT_SIGN_ACTIVITY entry and sets the buttons and tips from the player's sign
 * record. Claims go to SignCtrl.Sign: the receive button passes false, and true is passed only
 * after a video ad reports success. UpdateSignState and UpdateCoins are public entry points that
 * refresh the items and fly coins from the signed day's icon toward the object tagged Coins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISignActivity : UIBase
{
    public DaldanexPopFrameSimple m_popFrame;
    public UIButton m_return;
    public UIGrid m_signItemGrid;
    public UISignItem m_signItemPrefab;

    public UIGrid m_btnGrid;
    public UIButton m_receiveBtn;
    public UIButton m_AdBtn;
    public DaldanexLabel m_doubleTips;
    public DaldanexLabel m_receivedTips;

    public FlyScore m_flyCoinPrefab;
    public Transform m_flyCoinsParent;
    public float m_flyCoinsDelay = .1f;

    public UIRippleEffect m_rippleEffect;

    private List<UISignItem> m_signItems;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] eventmap = new SysEventData[]
        {
            new SysEventData(SystemEventKind.SignUIShow, ShowSignUI),
        };

        return eventmap;
    }

    protected override void OnAwaked()
    {
        Hide();
    }

    protected override void OnStarted()
    {
        UIEventListener.Get(m_return.gameObject).onClick = (o) =>
        {
            // Announces SignUIHided before hiding.
            GameEvent evt = new GameEvent(SystemEventKind.SignUIHided);
            GameSystem.EventMgr.TriggerEvent(evt);
            Hide();

        };

        UIEventListener.Get(m_AdBtn.gameObject).onClick = (o) =>
        {
            Singleton<Advertise>.Instance.ShowVideoAd(AdScene.SignActivit, OnVideoAdFinished);
        };

        UIEventListener.Get(m_receiveBtn.gameObject).onClick = (o) =>
        {
            UnitySingleton<SignCtrl>.Instance.Sign(false);
        };
    }

    void OnVideoAdFinished(bool result)
    {
        // A false ad result claims nothing.
        if (result)
        {
            UnitySingleton<SignCtrl>.Instance.Sign(true);
        }
    }

    public void FlyCoins(Transform startTrans, bool isDouble)
    {
        // FindWithTag returns an active object tagged Coins. If that object has no UICoins, no
        // coins fly and PlayCoinsEffect fires at once.
        var target = GameObject.FindWithTag("Coins");
        var uiCoins = target.GetComponent<UICoins>();
        if (uiCoins != null)
        {
            // One coin flies for a normal claim and two for a doubled one, started m_flyCoinsDelay
            // apart (0 and 0.1 s by default).
            var count = isDouble ? 2 : 1;
            Action action = null;
            for (int i = 0; i < count; i++)
            {
                var item = Instantiate(m_flyCoinPrefab, m_flyCoinsParent);
                item.transform.localPosition = Vector3.zero;
                item.SetDelay(m_flyCoinsDelay * i);
                // Both coins share one finish callback, built on the first pass. It captures the
                // loop variable i, which equals count once the loop has ended. So each coin that
                // finishes after that plays the add-coins effect and also fires PlayCoinsEffect.
                item.SetOnFinished(action ?? (action = () =>
                {
                    uiCoins.PlayAddCoinsEffect();
                    if (i== count)
                    {
                        var evt = new GameEvent(SystemEventKind.PlayCoinsEffect);
                        GameSystem.EventMgr.TriggerEvent(evt);
                    }
                }));
                item.Play(startTrans.position, target.transform.position);
            }
        }
        else
        {
            var evt = new GameEvent(SystemEventKind.PlayCoinsEffect);
            GameSystem.EventMgr.TriggerEvent(evt);
        }
    }

    public void UpdateSignState()
    {
        var signedTimes = Singleton<GamePlayer>.Instance.PlayerObj.Sign.SignedDay;

        var canSign = Singleton<GamePlayer>.Instance.PlayerObj.Sign.CanSignToday;

        // When today's sign-in is already taken, the buttons and double tips hide and the received
        // tips show.
        m_btnGrid.gameObject.SetActive(canSign);
        m_receivedTips.gameObject.SetActive(!canSign);
        m_doubleTips.gameObject.SetActive(canSign);
        if (canSign)
        {
            bool hasDouble = false;
            foreach (var item in m_signItems)
            {
                // The next claim is day SignedDay + 1. For example, after 2 signed days, day 3's
                // item decides whether the double tips and ad button appear, which they do only
                // for RewardType 1.
                if (item.Day == signedTimes+1)
                {
                    if (item.RewardType == 1)
                    {
                        hasDouble = true;
                    }
                    break;
                }
            }
            m_doubleTips.gameObject.SetActive(hasDouble);
            m_AdBtn.gameObject.SetActive(hasDouble);
            // Marks the button grid for repositioning because its children's visibility changed.
            m_btnGrid.repositionNow = true;
        }

        foreach (var item in m_signItems)
        {
            // Items up to and including SignedDay show as signed; e.g. SignedDay 2 marks days 1
            // and 2.
            item.UpdateSignState(signedTimes>= item.Day);
        }
    }

    public void UpdateCoins(bool isDouble)
    {
        var signedTimes = Singleton<GamePlayer>.Instance.PlayerObj.Sign.SignedDay;
        // SignedDay is read now, so the coins start from the icon of the day recorded at call
        // time.
        StartCoroutine(WaitToFlyCoins(signedTimes, isDouble));
    }

    IEnumerator WaitToFlyCoins(int day, bool isDouble)
    {
        // Waits two end-of-frame points before looking up the item; a day with no matching item
        // flies nothing.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        var item = GetSignItem(day);
        if (item != null)
        {
            FlyCoins(item.m_icon.transform, isDouble);
        }
    }

    public UISignItem GetSignItem(int signDay)
    {
        foreach (var item in m_signItems)
        {
            if (item.Day == signDay)
            {
                return item;
            }
        }
        return null;
    }

    bool ShowSignUI(IEvent evt)
    {
        Show();
        return false;
    }

    protected override void OnShowed(IEvent evt)
    {
        // Each showing destroys the old items and rebuilds them, so m_signItems holds only the
        // items built for this showing.
        NGUITools.DestroyChildren(m_signItemGrid.transform);
       
        m_signItems = new List<UISignItem>();

        foreach (var data in DICT_SIGN_ACTIVITY.Para.Values)
        {
            var item = GameObject.Instantiate(m_signItemPrefab);
            item.transform.parent = m_signItemGrid.transform;
            // Scale is reset to one after parenting, and the grid is repositioned after
            // UpdateSignState has set each item's state.
            item.transform.localScale = Vector3.one;
            item.FillData(data);
            item.gameObject.SetActive(true);
            m_signItems.Add(item);
        }

        UpdateSignState();
        m_signItemGrid.Reposition();

        m_popFrame.Show();

        m_rippleEffect.Show();
    }

    protected override void OnHided(IEvent evt)
    {
        m_popFrame.Hide();
        m_rippleEffect.Hide();
    }
}
