/*
 * Confirmation dialog for spending coins to see an answer. It shows the cost and sends a spend
 * request on confirm. On the server reply it updates the bag, raises the next price, and signals
 * that the answer can be viewed.
 */
using UnityEngine;
using System;

public class UIWatchAdsTips : UIBase
{
    protected override SysEventData[] GetUIEventMap()
    {
        // OnWatchAdsOkSeeAnswer, which hides the dialog, is raised by this class itself after a
        // successful spend.
        return new SysEventData[] { 
            new SysEventData((int)GameEventID.ReqShowWatchAds, new GameEventHandle(Show)),
            new SysEventData((int)csproto.CSProtoExtension.GetProtocolID( typeof(csproto.CSResSpendCoinsGetAnswer)), new GameEventHandle(OnRespSpendCoinsGetAnswer)),
            new SysEventData((int)eComGameEvent.OnWatchAdsOkSeeAnswer, new GameEventHandle(Hide))
        };
    }

    public UIButton m_cancelBtn;
    public UIButton m_confirmBtn;
    public DaldanexLabel m_costPrice;
    public UITexture m_cost;

    /// <summary>
    /// Price multiplier. The cost is m_answerCount * 10 and goes up after each successful spend:
    /// 10, then 20, then 30.
    /// </summary>
    private int m_answerCount = 1;

    protected override void OnStarted()
    {
        UIEvents();
        Hide();
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        //一个答案消耗10个宠物币
        m_costPrice.Text = String.Format("{0}", m_answerCount * 10);    
        m_cost.gameObject.SetActive(true);
    }

    protected override void OnHided(IEvent evt)
    {
    }

    void UIEvents()
    {
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = OnClicked_HideTips;
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = OnClicked_WatchAds;
    }

    void OnClicked_WatchAds(GameObject go)
    {
        UnitySingleton<GameDataManager>.Instance.AdBegin("看答案");
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.GAME_SYS_BEGIN_WATCH_ADS));

        csproto.CSMsgReqBody reqBody = new csproto.CSMsgReqBody();
        int protoID = csproto.CSProtoExtension.Construct(reqBody, typeof(csproto.CSReqSpendCoinsGetAnswer));
        // The spend amount equals the price shown at the time of the click.
        reqBody.SpendCoinGetAnswer.spendCount = (uint)(m_answerCount * 10);
        GameSystem.NetSys.SendMsg(reqBody, protoID);
    }

    void OnClicked_HideTips(GameObject go)
    {
        Hide();
    }

    bool OnRespSpendCoinsGetAnswer(IEvent evt)
    {
        var csMsg = ((CSMsgResponse)evt.GetParam1()).Body;
        // A result of 1 means the spend succeeded. The bag is then set to the remaining item count
        // from the reply.
        if (csMsg.SpendCoinGetAnswer.result == 1)
        {
            //消耗宠物币成功
            var newItem = csMsg.SpendCoinGetAnswer.remainItem;
            Singleton<GameSaver>.Instance.Recoder.FindItemInBag((int)newItem.id);
            Singleton<GameSaver>.Instance.Recoder.Bag.UpdateItem((int)newItem.id, (int)newItem.count);

            m_answerCount++;

            //通知查看答案
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.OnWatchAdsOkSeeAnswer));
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.SHOW_TIPS, "宠物币不足"));
        }

        // The end-of-ads event and Hide run on both success and failure.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)eComGameEvent.GAME_SYS_END_WATCH_ADS));
        Hide();
        return false;
    }
}
