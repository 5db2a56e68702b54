/// <summary>
/// 挂件详情
/// </summary>
using UnityEngine;
using csproto;

/// <summary>
/// Detail panel for one decoration. It is filled from the exchange-shop entry whose REWARD is the
/// decoration ID and slides in and out with m_tween. It sends the buy request and refreshes its
/// button on server replies.
/// </summary>
public class UIDecorationDetail : UIBase
{
    public DaldanexLabel m_name;
    public DaldanexLabel m_description;
    public UITexture m_spendItemIcon;
    public DaldanexLabel m_spendItemCount;
    public DaldanexLabel m_btnState;
    public UIButton m_exchangeBtn;

    public TweenPositionYByTransform m_tween;

    /// <summary>
    /// Set in OnShowed. Until then UpdataButtonState does nothing, and the buy click reads its ID.
    /// </summary>
    private EXCHANGE_SHOP_DATA m_exchangeShopData;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(SysEvent.PET_CHANGE_DECORATION, ShowDecorationDetailPanel),
            new SysEventData(SysEvent.HIDE_DECORATION_DETAIL, HideDecorationDetailPanel),
            new SysEventData(CSProtoExtension.GetProtocolID(typeof(CSResUpdatePetDecorations)),  OnUpdatePetDecorations),
            new SysEventData(CSProtoExtension.GetProtocolID(typeof(CSResBuyNewDecoration)), OnResponseBuyNewDecoration),
        };
    }

    protected override void OnAwaked()
    {
    }

    protected override void OnStarted()
    {
        UIEvents();
        // The panel starts hidden by playing its tween in reverse.
        HideDecorationDetailPanel();
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        // The first shop entry whose REWARD matches is used; if none matches, the earlier contents
        // stay.
        int decorationID = (int)evt.GetParam1();
        foreach (var shopData in DICT_EXCHANGE_SHOP.Para.Values)
        {
            if (shopData.REWARD == decorationID)
            {
                this.m_exchangeShopData = shopData;

                ITEMS_DATA exchangeItem = DICT_ITEMS.Para[shopData.SPEND_ITEM];
                this.m_spendItemIcon.mainTexture = ResLoader.Load<Texture>(exchangeItem.ICON);
                this.m_spendItemCount.Text = shopData.SPEND_ITEM_COUNT.ToString();

                var decorationData = DICT_DECORATIONS.Para[decorationID];
                this.m_name.Text = decorationData.NAME;
                this.m_description.Text = decorationData.DESCRIPTION;
                UpdataButtonState();
                break;
            }
        }
    }

    protected override void OnHided(IEvent evt)
    {
    }

    private void UIEvents()
    {
        UIEventListener.Get(this.m_exchangeBtn.gameObject).onClick = OnClicked_DecorationExchange;
    }

    private void OnClicked_DecorationExchange(GameObject go = null)
    {
        CSMsgReqBody body = new CSMsgReqBody();
        var protoID = body.Construct(typeof(CSReqBuyNewDecoration));
        // The request carries the exchange entry's ID, not the decoration ID.
        body.BuyNewDecoration.exchangeItemID = (uint)this.m_exchangeShopData.ID;
        GameSystem.NetSys.SendMsg(body, protoID, 0);
    }

    private bool OnUpdatePetDecorations(IEvent evt)
    {
        var msg = ((CSMsgResponse)evt.GetParam1()).Body;
        // Only failures refresh the button here.
        if (msg.ChangePetDecoration.result != Result.SUCCESS)
        {
            UpdataButtonState();
        }
        return false;
    }

    private bool OnResponseBuyNewDecoration(IEvent evt)
    {
        var msg = ((CSMsgResponse)evt.GetParam1()).Body;
        if (msg.BuyNewDecoration.result == (uint)Result.SUCCESS)
        {
            // On success the button is refreshed first and is hidden now that the item is owned.
            // The tabs are then told to recheck their red dots, the pet display gets the new
            // decoration, and the currency spend is reported.
            UpdataButtonState();
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.DECORATION_COUNT_CHANGE));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEvent.DECORATION_BUY));
            UnitySingleton<GameDataManager>.Instance.GameItemUsed("宠物币"
                , m_exchangeShopData.SPEND_ITEM_COUNT
                , string.Format("购买宠物饰品:{0}",m_exchangeShopData.REWARD));
        }
        return false;
    }

    private bool HideDecorationDetailPanel(IEvent evt = null)
    {
        Debugger.LogDebug("[jdoe] 隐藏挂件详情面板");

        m_tween.PlayReverse();
        return false;
    }

    private bool ShowDecorationDetailPanel(IEvent evt)
    {
        // Refills the contents before sliding the panel in.
        OnShowed(evt);

        Debugger.LogDebug("[jdoe] 显示挂件详情面板");

        m_tween.PlayForward();
        return false;
    }

    private void UpdataButtonState()
    {
        if (this.m_exchangeShopData != null)
        {
            // Three outcomes: owned hides all buy widgets; not owned with enough currency enables
            // the button; otherwise it is disabled.
            if (Singleton<GameSaver>.Instance.Recoder.FindItemInBag(m_exchangeShopData.REWARD) == null)
            {
                m_exchangeBtn.gameObject.SetActive(true);
                m_spendItemCount.gameObject.SetActive(true);
                m_spendItemIcon.gameObject.SetActive(true);
                ObjItem spendItem = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(m_exchangeShopData.SPEND_ITEM);
                if (spendItem == null)
                {
                    // A missing currency item is added to the bag, so the count check always has
                    // an item to read.
                    spendItem = Singleton<GameSaver>.Instance.Recoder.Bag.AddNormalItem(m_exchangeShopData.SPEND_ITEM);
                }

                if (spendItem.Count >= m_exchangeShopData.SPEND_ITEM_COUNT)
                {
                    m_btnState.Text = "购买";
                    m_exchangeBtn.SetState(UIButtonColor.State.Normal, true);
                    // 可以购买
                    m_exchangeBtn.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    m_btnState.Text = "不可购买";
                    m_exchangeBtn.SetState(UIButtonColor.State.Disabled, true);
                    // 不可购买
                    m_exchangeBtn.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else
            {
                m_exchangeBtn.gameObject.SetActive(false);
                m_spendItemCount.gameObject.SetActive(false);
                m_spendItemIcon.gameObject.SetActive(false);
            }
        }
    }
}
