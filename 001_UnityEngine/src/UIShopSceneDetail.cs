/*
 * Detail panel for a scene bought with an in-game item rather than money. A show event carries the
 * product ID, and the shop entry's REWARD names the scene. Ownership is decided by whether the bag
 * holds an item with the scene's ID. Buying sends a buy-shop-item request. The response shows
 * success or failure, logs the spending on success, hides the panel and asks other views to
 * refresh.
 */
using csproto;
using System;
using UnityEngine;
using TelmeDex;

/// <summary>
/// 展示关卡的详细信息
/// </summary>
public class UIShopSceneDetail : UIBase
{

    public DaldanexLabel m_title;

    public DaldanexButton m_buyBtn;
    public UIButton m_cancelBtn;

    //左侧图标
    public UITexture m_bgIcon;

    //章节描述
    public DaldanexLabel m_description;

    //显示消耗
    public UITexture m_spendItemIcon;
    public DaldanexLabel m_spendItemCount;


    private SHOP_DATA m_shopItemData;
    private SCENES_DATA m_sceneData;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData( ((int)GameEventID.UIBase.ShowShopSceneDetail), Show),
            new SysEventData ( CSProtoExtension.GetProtocolID(typeof(csproto.CSResBuyShopItem)),OnRespBuyShopItem),         //购买场景
        };
    }

    protected override void OnStarted()
    {
        Hide();
        UIEvents();
    }


    private void UIEvents()
    {
        UIEventListener.Get(m_buyBtn.gameObject).onClick = OnClick_Buyproduct;
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = OnClick_CloseDetail;
    }


    private void OnClick_Buyproduct(GameObject go = null)
    {
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopWaiting, "正在支付，请稍后"));

        var req = new csproto.CSMsgReqBody();
        var bodyType = req.Construct(typeof(csproto.CSReqBuyShopItem));
        // Only the product ID is sent; the price is not part of the request.
        req.BuyShopItem.productID = (uint)m_shopItemData.ID;
        NetSys.SendMsg(req, bodyType);
    }

    private void OnClick_CloseDetail(GameObject go)
    {
        Hide();
    }


    private bool OnRespBuyShopItem(IEvent evt)
    {
        // m_shopItemData is cleared in OnHided, so a response arriving while the panel is hidden
        // is ignored.
        if (m_shopItemData != null)
        {
            var rsp = ((CSMsgResponse)evt.GetParam1()).Body;
            string popString = "";

            popString = rsp.BuyShopItem.result == csproto.Result.RESULT_SUCCEED ?
                        "购买成功" : "购买失败";

            if (rsp.BuyShopItem.result == csproto.Result.RESULT_SUCCEED)
            {
                // m_sceneData is set and cleared together with m_shopItemData, so it is available
                // here. The spend is logged with the shop PRICE as the amount.
                string name = string.Format("购买场景：{0}", m_sceneData.ID);
                GameDataManager.Instance.GameItemUsed("宝石", m_shopItemData.PRICE, name);
            }

            Hide();
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.PlayerData.UpdateSceneInfo));

            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.PlayerData.UpdateBagInfo));
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, popString));
            EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowNewResetLayer));

        }

        return false;
    }





    protected override void OnShowed(IEvent evt = null)
    {
        int productID = Convert.ToInt32(evt.GetParam1());
        m_shopItemData = DICT_SHOP.Para[productID];

        // The shop entry's REWARD is used as the DICT_SCENES key.
        m_sceneData = DICT_SCENES.Para[m_shopItemData.REWARD];



        m_title.Text = m_sceneData.NAME;
        m_description.Text = m_sceneData.DESCRIPTION;


        //将详细信息写到left icon上

        CreateSceneIcons();

        // SELL 1 picks the on-sale or bought layout; 2 shows coming soon; other values leave the
        // previous layout.
        switch (m_shopItemData.SELL)
        {
            case 1:     //货架上架时间
                // The scene counts as owned when the bag holds an item whose ID equals the scene
                // ID.
                var findSceneData = GameSaver.Instance.Recoder.Bag.FindItem(m_sceneData.ID);
                if (findSceneData == null)
                {
                    //没有找到，证明玩家没有购买该关卡

                    BookOnSales();

                }
                else
                {
                    //找到了，则证明玩家已经购买了该关卡

                    BookSold();
                }

                break;
            case 2:     

               
                BookNextSell();
                break;

            default:
                break;
        }

    }

    protected override void OnHided(IEvent evt = null)
    {
        // Clearing both fields is what lets OnRespBuyShopItem ignore responses for a closed panel.
        m_shopItemData = null;
        m_sceneData = null;
        EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.UIClose));

    }



    private void CreateSceneIcons()
    {
        m_bgIcon.gameObject.SetActive(true);
        m_bgIcon.mainTexture = ResLoader.Load<Texture>(m_sceneData.ICON);
    }


    private void BookSold()
    {
        //隐藏汇率图标
        m_spendItemIcon.gameObject.SetActive(false);
        m_spendItemCount.gameObject.SetActive(false);

        //改变按钮属性
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        m_buyBtn.GetComponent<Collider>().enabled = false;

        m_buyBtn.Label.Text = "已购买";
        m_buyBtn.Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// 可以出售
    /// </summary>
    private void BookOnSales()
    {
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        m_buyBtn.GetComponent<Collider>().enabled = true;

        //隐藏丝带
        m_buyBtn.Label.gameObject.SetActive(false);
        //设置购买物品

        ITEMS_DATA spendItem;
        // The cost icon and count are shown only when SPEND_ITEM exists in DICT_ITEMS; otherwise
        // they keep whatever visibility an earlier layout left.
        if (DICT_ITEMS.Para.TryGetValue(m_shopItemData.SPEND_ITEM, out spendItem))
        {
            m_spendItemCount.Text = m_shopItemData.PRICE.ToString();
            m_spendItemIcon.mainTexture = ResLoader.Load<Texture>(spendItem.ICON);
            m_spendItemIcon.gameObject.SetActive(true);
            m_spendItemCount.gameObject.SetActive(true);
        }
    }

    private void BookNextSell()
    {
        //先隐藏消费
        m_spendItemIcon.gameObject.SetActive(false);
        m_spendItemCount.gameObject.SetActive(false);


        // Disabled the same way as the bought layout; only the label text differs.
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        m_buyBtn.GetComponent<Collider>().enabled = false;

        m_buyBtn.Label.Text = string.Format("敬请期待");
        m_buyBtn.Label.gameObject.SetActive(true);
    }

}
