/*
 * Detail panel for a diamond pack bought with real money. The show event carries the SHOP_DATA
 * itself. Its REWARD names a gift whose first reward entry gives the diamond amount, and the
 * displayed price is the discount price when one is set. Buying rejects guests, starts a PayBase
 * purchase and records a charge request. A successful payment reports the charge and asks the
 * server to credit diamonds with the transaction ID. The server's reply sets the bag count, shows
 * the result and hides the panel.
 */
using csproto;
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class UIShopDiamondDetail : UIBase
{

    public DaldanexLabel m_title;
    public DaldanexLabel m_description;
    public DaldanexLabel m_discount;           //折扣价容器
    public DaldanexLabel m_originalPrice;      //原价容器

    public DaldanexButton m_buyBtn;
    public UIButton m_cancelBtn;


    private SHOP_DATA m_shopItemData;
    private GIFT_DATA m_giftData;

    private string m_orderID = "";

    //玩家购买的钻石数量和钱数
    private int m_diamondID;
    private int m_diamondAmount;
    private double m_price;


    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData( ((int)GameEventID.UIBase.ShowShopDiamondDetail), Show),     //用于显示商品的详细信息
            new SysEventData (CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateBuyRecord)), HandleResponseUpdateBuyRecord),
            new SysEventData (CSProtoExtension.GetProtocolID(typeof(csproto.CSResChargeDiamond)), HandleResponeseChargeDiamond),
        };
    }



    protected override void OnStarted()
    {
        Hide();
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_buyBtn.gameObject).onClick = (GameObject x) =>
        {
            OnClick_Buyproduct();
        };

        UIEventListener.Get(m_cancelBtn.gameObject).onClick = (GameObject x) =>
        {
            OnClick_CloseDetail();
        };
    }


    /// <summary>
    /// u8支付
    /// </summary>
    private void OnClick_Buyproduct()
    {
        // Guests are turned away before the waiting popup or any purchase starts.
        if (Singleton<GamePlayer>.Instance.IsGuest)
        {
            Debugger.LogWarning("[jdoe] 当前游客登陆，不可购买该商品");
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "当前游客登陆，不可购买该商品！"));
            return;
        }

        Debugger.LogWarning("[jdoe] 点击充值钻石");

        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopWaiting, "正在支付，请稍后"));


        //调用内购购买item

        Singleton<PayBase>.Instance.Purchase(m_shopItemData, PayCallBack);

        // The order ID returned here is what PayCallBack later reports through ChargeSuccess;
        // price and amount come from the last OnShowed.
        m_orderID = GameDataManager.Instance.ChargeRequest(m_shopItemData.ID.ToString(),
            m_price,
            "CNY",
            m_diamondAmount,
            "u8支付");

    }

    /// <summary>
    /// On success the panel stays open until HandleResponeseChargeDiamond hides it; on failure it
    /// hides at once without contacting the server.
    /// </summary>
    private void PayCallBack(bool result, string transactionID)
    {
        if (result)
        {
            GameDataManager.Instance.ChargeSuccess(m_orderID);
            var req = new csproto.CSMsgReqBody();
            var bodyType = req.Construct(typeof(csproto.CSReqChargeDiamond));
            req.ChargeDiamond.shopItemID = (uint)m_shopItemData.ID;
            req.ChargeDiamond.transactionID = transactionID;
            NetSys.SendMsg(req, bodyType);
        }
        else
        {
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "充值失败"));
            Hide();
        }
    }

    private void BuyCallback(bool result, Product product)
    {
        Debugger.Log("Charge Diamond Result {0} ", result);
        if (result)
        {
            // A null product, or one whose ID does not match the shop entry, does nothing and
            // leaves the panel open.
            if (product != null && Convert.ToInt32(product.definition.id) == m_shopItemData.ID)
            {
                GameDataManager.Instance.ChargeSuccess(m_orderID);

                var req = new csproto.CSMsgReqBody();
                var bodyType = req.Construct(typeof(csproto.CSReqChargeDiamond));
                req.ChargeDiamond.shopItemID = (uint)m_shopItemData.ID;
                req.ChargeDiamond.transactionID = product.transactionID;
                NetSys.SendMsg(req, bodyType);

            }
        }
        else
        {
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "充值失败"));
            Hide();
        }
    }



    private void OnClick_CloseDetail()
    {
        Hide();
    }

    /// <summary>
    /// 更新买家购买记录的回调
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    private bool HandleResponseUpdateBuyRecord(IEvent evt)
    {
        Debugger.LogDebug("<color=#FFFF00> [jdoe] HandleResponseUpdateBuyRecord  更新购买记录回调 </color>");
        return true;
    }

    private bool HandleResponeseChargeDiamond(IEvent evt)
    {
        var rsp = ((CSMsgResponse)evt.GetParam1()).Body;

        // Only CHARGE_RESULT_FINISH counts as success; every other result logs and shows the
        // failure hint.
        if (rsp.ChargeDiamond.result == ChargeResult.CHARGE_RESULT_FINISH)
        {
            var item = rsp.ChargeDiamond.diamondItem;
            // The server sends the total count, so it overwrites the bag count instead of adding
            // to it. A newly added diamond item is not flagged as new.
            var objItem = GameSaver.Instance.Recoder.Bag.FindItem((int)item.id);
            if (objItem == null)
            {
                objItem = GameSaver.Instance.Recoder.Bag.AddNormalItem((int)item.id);
                objItem.IsNew = false;
            }
            objItem.Count = (int)item.count;
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.PlayerData.UpdateBagInfo));

            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "充值成功"));
        }
        else
        {
            Debugger.LogError("[jdoe] 充值结果 result = {0}", rsp.ChargeDiamond.result.ToString());
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "充值失败"));
        }

        Hide();

        return false;
    }



    protected override void OnShowed(IEvent evt = null)
    {
        // Unlike the chapter and scene panels, the parameter is the SHOP_DATA object, not a
        // product ID.
        m_shopItemData = (SHOP_DATA)evt.GetParam1();

        m_giftData = DICT_GIFT.Para[m_shopItemData.REWARD];

        m_title.Text = m_giftData.NAME;
        m_description.Text = m_giftData.DESCRIPTION;


        // A discount of 0 means no discount. The chosen price goes to m_price, so DISCOUNT_PRICE 6
        // with PRICE 12 records 6.
        bool DisPriceSwitch = (m_shopItemData.DISCOUNT_PRICE == 0 ? false : true); //判断是否存在折扣价格，默认没有折扣价格

        if (DisPriceSwitch)
        {
            m_discount.gameObject.SetActive(true);
            m_originalPrice.gameObject.SetActive(true);
            m_discount.Text = string.Format("限时优惠 ￥{0:f2}", m_shopItemData.DISCOUNT_PRICE);
            m_originalPrice.Text = string.Format("[s]原价 ￥{0:f2}[-]", m_shopItemData.PRICE);
            m_buyBtn.Label.Text = "";
            m_price = m_shopItemData.DISCOUNT_PRICE;    //用于玩家消费统计
        }
        else
        {
            m_buyBtn.Label.Text = string.Format("￥ {0:f2}", m_shopItemData.PRICE);
            m_price = m_shopItemData.PRICE;     //用于玩家消费统计
        }
        //设置显示和隐藏折扣价和原价
        m_discount.gameObject.SetActive(DisPriceSwitch);
        m_originalPrice.gameObject.SetActive(DisPriceSwitch);


        //获取钻石数量
        var rewardString = m_giftData.REWARD[0];
        var rewardValue = rewardString.Split(':');
        m_diamondID = int.Parse(rewardValue[0]);
        m_diamondAmount = int.Parse(rewardValue[1]);




    }

    protected override void OnHided(IEvent evt)
    {
        // Every hide requests a UI close.
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.UIClose));
    }
}
