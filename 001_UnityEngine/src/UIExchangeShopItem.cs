/*
 * Shows one exchange shop entry and its button. The button state comes from the entry and the
 * saved player data: -1 cannot buy, 0 buy, 1 use, 2 in use. Buying sends a buy-pet request, while
 * using switches the current pet locally and sends a change-pet request. Each instance listens for
 * both replies from Awake to OnDestroy. Whenever either reply has a nonzero result, every live
 * entry refreshes its button, asks the shop to recheck the decoration lock and asks the main scene
 * to update coins.
 */
using System;
using UnityEngine;
using csproto;
using TelmeDex;

public class UIExchangeShopItem : ScrollGridItem
{
    #region UI脚本，对ShopItem预制体上挂载的脚本所引用的接口
    public DaldanexLabel m_name;
    public DaldanexLabel m_description;
    public DaldanexLabel m_btnState;
    public UIButton m_exchangeBtn;
    public UITexture m_spendItemIcon;
    public DaldanexLabel m_spendItemCount;
    #endregion

    #region 存储当前物品的相关信息
    EXCHANGE_SHOP_DATA m_exchangeShopData;
    /// <summary>
    /// Set when this instance sends a buy request and cleared on the next buy reply, so only the
    /// sender logs the spending.
    /// </summary>
    bool m_buyPending;
    #endregion

    #region Unity回调

    void Awake()
    {
        SystemAddEvents();
    }

    void Start()
    {

    }
    void OnEnable()
    {

    }

    void OnDestroy()
    {
        SystemDetachEvents();
    }
    #endregion

    #region 事件处理

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(CSProtoExtension.GetProtocolID(typeof(CSResChangeMainPet)), HandleRespChangeMainPet);
        GameSystem.EventMgr.AddListener(CSProtoExtension.GetProtocolID(typeof(CSResBuyNewPet)), HandleRespBuyNewPet);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(CSProtoExtension.GetProtocolID(typeof(CSResChangeMainPet)), HandleRespChangeMainPet);
        GameSystem.EventMgr.DetachListener(CSProtoExtension.GetProtocolID(typeof(CSResBuyNewPet)), HandleRespBuyNewPet);
    }

    private bool HandleRespChangeMainPet(IEvent evt)
    {
        CSMsgResBody msgBody = ((CSMsgResponse)evt.GetParam1()).Body;
        if (msgBody.ChangeMainPet.result != 0)
        {
            SetExchangeButtonState();
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.SetDecorationInactive, m_exchangeShopData));
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.UpdateMainSceneCoin));
        }
        return false;
    }

    private bool HandleRespBuyNewPet(IEvent evt)
    {
        CSMsgResBody msgBody = ((CSMsgResponse)evt.GetParam1()).Body;
        // The flag is copied and reset before the result check, so a reply with result 0 still
        // clears it.
        bool buyPending = m_buyPending;
        m_buyPending = false;
        if (msgBody.BuyNewPet.result != 0)
        {
            SetExchangeButtonState();
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.SetDecorationInactive, m_exchangeShopData));
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.UpdateMainSceneCoin));

            // Logs the price of this entry as spent only when this instance sent the buy request.
            if (buyPending)
                GameDataManager.Instance.GameItemUsed("宠物币", m_exchangeShopData.SPEND_ITEM_COUNT,
                    string.Format("购买宠物:{0}", m_exchangeShopData.REWARD));
        }
        return false;
    }

    #endregion

    #region 本地处理的方法
    //设置兑换按钮的状态，必须根据兑换商店的数据来判断，因为存在任何时候获得道具的情况
    private void SetExchangeButtonState()
    {
        // Starts at 0 (buy). Only type 1 rows compute owned or in-use, so rows of other types
        // begin as buyable.
        int state = 0;
        //首先判断状态
        switch (m_exchangeShopData.TYPE)
        {
            case 1:
                state = GetExchangButtonStateForPet();
                break;
        }

        //按钮状态为可购买时，才需要更新支付道具数据
        if (state == 0)
        {
            //然后判断资源
            ObjItem item = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(m_exchangeShopData.SPEND_ITEM);
            // A missing spend item is added to the bag as a normal item before its count is read.
            if (item == null)
            {
                item = Singleton<GameSaver>.Instance.Recoder.Bag.AddNormalItem(m_exchangeShopData.SPEND_ITEM);
            }

            // Example: a price of 300 with 120 held gives -1; with 300 held the state stays 0.
            if (item.Count < m_exchangeShopData.SPEND_ITEM_COUNT)
            {
                state = -1;
            }
        }

        UpdataButtonState(state);
    }

    public void FillDataWithExchangeShopData(EXCHANGE_SHOP_DATA data)
    {
        Debugger.LogDebug("[kiro] FillDataWithEXCHANGESHOPDATA");
        m_exchangeShopData = data;
        // Name and description come from the reward pet's table row here, whereas FillData takes
        // them from the shop row itself.
        PETS_DATA content = DICT_PETS.Para[data.REWARD];
        m_description.Text = content.DESCRIPTION;
        m_name.Text = content.NAME;
        m_spendItemCount.Text = m_exchangeShopData.SPEND_ITEM_COUNT.ToString();

        ITEMS_DATA consume = null;

        // The icon is replaced only when the spend item exists and has an icon path; otherwise the
        // previous texture stays on the reused cell.
        if (DICT_ITEMS.Para.TryGetValue(m_exchangeShopData.SPEND_ITEM, out consume))
        {
            if (!String.IsNullOrEmpty(consume.ICON))
                m_spendItemIcon.mainTexture = ResLoader.Load<Texture>(consume.ICON);
        }

        SetExchangeButtonState();
    }

    public override void FillData(System.Collections.IList data, int index)
    {
        m_exchangeShopData = (EXCHANGE_SHOP_DATA) data[index];
        Debugger.LogDebug("[kiro] 兑换物品：{0} 数量 {1}", m_exchangeShopData.NAME, m_exchangeShopData.REWARD_COUNT);
        m_description.Text = m_exchangeShopData.DESCRIPTION;
        m_name.Text = m_exchangeShopData.NAME;
        m_spendItemCount.Text = m_exchangeShopData.SPEND_ITEM_COUNT.ToString();

        ITEMS_DATA consume = null;

        if (DICT_ITEMS.Para.TryGetValue(m_exchangeShopData.SPEND_ITEM, out consume))
        {
            if (!string.IsNullOrEmpty(consume.ICON))
                m_spendItemIcon.mainTexture = ResLoader.Load<Texture>(consume.ICON);
        }

        SetExchangeButtonState();
    }

    private void UpdataButtonState(int state)
    {
        switch (state)
        {
            // Turning the collider off stops NGUI from delivering clicks, so any earlier onClick
            // handler is not reached.
            case -1://不可购买
                m_btnState.Text = "不可购买";
                m_spendItemCount.gameObject.SetActive(true);
                m_spendItemIcon.gameObject.SetActive(true);
                m_exchangeBtn.GetComponent<Collider>().enabled = false;
                m_exchangeBtn.SetState(UIButtonColor.State.Disabled, true);
                break;
            case 0://购买
                m_btnState.Text = "购 买";
                m_spendItemCount.gameObject.SetActive(true);
                m_spendItemIcon.gameObject.SetActive(true);
                m_exchangeBtn.GetComponent<Collider>().enabled = true;
                m_exchangeBtn.SetState(UIButtonColor.State.Normal, true);
                // The handler is reassigned on each state change, so the button runs either
                // exchange or use, never both.
                UIEventListener.Get(m_exchangeBtn.gameObject).onClick = OnClick_Exchange;
                break;
            case 1://使用
                m_btnState.Text = "使 用";
                m_spendItemCount.gameObject.SetActive(false);
                m_spendItemIcon.gameObject.SetActive(false);
                m_exchangeBtn.GetComponent<Collider>().enabled = true;
                m_exchangeBtn.SetState(UIButtonColor.State.Normal, true);
                UIEventListener.Get(m_exchangeBtn.gameObject).onClick = OnClick_UseItem;
                break;
            case 2://使用中
                m_btnState.Text = "使用中";
                m_spendItemCount.gameObject.SetActive(false);
                m_spendItemIcon.gameObject.SetActive(false);

                // Only pets disable the button while in use; for other types the collider keeps
                // whatever state it had.
                switch (m_exchangeShopData.TYPE)
                {
                    case 1://宠物
                        m_exchangeBtn.GetComponent<Collider>().enabled = false;
                        m_exchangeBtn.SetState(UIButtonColor.State.Disabled, true);
                        break;
                }
                break;
        }
    }

    private int GetExchangButtonStateForPet()
    {
        int state = 0;
        // Ownership gives 1, and being the current pet then overrides it with 2.
        PETS_DATA data = DICT_PETS.Para[m_exchangeShopData.REWARD];
        if (data != null)
        {
            if (Singleton<GameSaver>.Instance.Recoder.Bag.FindPet(data.ID) != null)
            {
                Debugger.LogDebug("[kiro] 宠物皮肤可使用,ID : {0}   Name : {1}", data.ID, data.NAME);
                state = 1;
            }
            if (Singleton<GameSaver>.Instance.Recoder.CurrentPetID == data.ID)
            {
                Debugger.LogDebug("[kiro] 宠物皮肤使用中,ID : {0}   Name : {1}", data.ID, data.NAME);
                state = 2;
            }
        }
        return state;
    }

    //购买，通过发送消息兑换，不通过购买按钮处理脚本，需要考虑数据真实性问题
    private void OnClick_Exchange(GameObject go = null)
    {
        CSMsgReqBody msgBody = new CSMsgReqBody();
        int msgId = msgBody.Construct(typeof(CSReqBuyNewPet));

        // The request carries the shop row ID, not the pet ID.
        msgBody.BuyNewPet.exchangeItemID = (uint)m_exchangeShopData.ID;
        m_buyPending = true;

        GameSystem.NetSys.SendMsg(msgBody, msgId);
    }

    //使用
    private void OnClick_UseItem(GameObject go = null)
    {
        switch (m_exchangeShopData.TYPE)
        {
            case 1://宠物
                // The current pet changes locally before the request goes out, and the button
                // refresh waits for the reply.
                Singleton<GameSaver>.Instance.Recoder.ChangeCurrentPet(m_exchangeShopData.REWARD);
                CSMsgReqBody changePetMsg = new CSMsgReqBody();
                int msgId = changePetMsg.Construct(typeof(CSReqChangeMainPet));
                changePetMsg.ChangeMainPet.petID = (uint)m_exchangeShopData.REWARD;
                GameSystem.NetSys.SendMsg(changePetMsg, msgId);
                break;
        }
    }
    #endregion
}
