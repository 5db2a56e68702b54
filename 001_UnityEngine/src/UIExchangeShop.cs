/*
 * Runs the exchange shop screen. On show it fills one tab per decoration type and broadcasts the
 * chosen type as index+1. FillExchangeShopItemData passes a row to the single UIExchangeShopItem,
 * sets the pet arrows and locks the decoration panel when the reward pet isn't owned. The ad
 * button is hidden at start, but a finished ad or the day-reward event sends a watch-advertisement
 * request. A successful reply pushes the returned item and count to the main scene coin display.
 */
#region

using System.Collections.Generic;
using csproto;
using UnityEngine;

#endregion

public class UIExchangeShop : UIBase
{
    //UI脚本
    public UIExchangeShopItem m_exchangeShopItem;
    public UIButton m_adsBtn;
    public DaldanexTabSimple m_decorationTypeTab;
    public UIGrid m_typeBtnsGrid;
    public UIScrollView m_scrollView;

    public UISprite m_lockingSprite;

    public UIButton m_nextPet;
    public UIButton m_previousPet;


    /// <summary>
    /// Found on the first arrow click and cached afterwards.
    /// </summary>
    private PetsExhibition m_petExhibition = null;
    List<DECORATIONS_TYPE_DATA> m_typeList;
    /// <summary>
    /// Set by FillItemData: 0 hides the previous arrow, 1 shows both arrows and 2 hides the next
    /// arrow. Any other value leaves the arrows as they were.
    /// </summary>
    private int m_arrowState;

    void OnEnable()
    {
        // Shows the screen each time the object is enabled, not only on ShowExchangeShop.
        Show();
    }

    protected override SysEventData[] GetUIEventMap()
    {
        return new[]
        {
            new SysEventData((int)EUiEvents.ShowExchangeShop, Show),
            new SysEventData((int)EUiEvents.CloseExchangeShop, Hide),
            new SysEventData((int)EUiEvents.FillExchangeShopItemData, FillItemData),
            new SysEventData((int)EUiEvents.GetDayRewardAfterVideoCompleted, GetRewardAfterVideoCompleted),
            new SysEventData((int)EUiEvents.SetDecorationInactive,SetDecorationActive),
            new SysEventData((int) CSProtoExtension.GetProtocolID(typeof(CSResWatchAdvertisement)),
                UpdateRewardAfterWatchAdvertisement)
        };
    }

    protected override void OnAwaked()
    {

    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        m_typeList = new List<DECORATIONS_TYPE_DATA>();
        foreach (var va in DICT_DECORATIONS_TYPE.Para)
        {
            m_typeList.Add(va.Value);
        }
        m_decorationTypeTab.SetTabs<UIDecorationTypeTab>(m_typeList);
        m_decorationTypeTab.onSwitch = ChangeShowingDecorationType;
        m_decorationTypeTab.Index = 0;
    }

    protected override void OnHided(IEvent evt)
    {
    }

    private void ChangeShowingDecorationType(int index)
    {
        // Tab 0 is sent as type 1, tab 1 as type 2, and so on.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.ChangeShowingDecorationType, index+1));
    }
    //UI事件

    private void UIEvents()
    {
        //设置按钮点击事件
        EventDelegate.Set(m_adsBtn.onClick, OnClicked_Ads);
        UIEventListener.Get(m_nextPet.gameObject).onClick = OnClicked_NextPet;
        UIEventListener.Get(m_previousPet.gameObject).onClick = OnClicked_PreviousPet;       
        //默认隐藏观看广告领取奖励按钮，临时解决方案
        m_adsBtn.gameObject.SetActive(false);
    }

    private void OnClicked_NextPet(GameObject go)
    {
        if (m_petExhibition == null)
        {
            m_petExhibition = FindObjectOfType<PetsExhibition>();
        }
        // Next passes 0 and previous passes 1 to SwitchCurrentPet.
        m_petExhibition.SwitchCurrentPet(0);
    }
    private void OnClicked_PreviousPet(GameObject go)
    {
        if (m_petExhibition == null)
        {
            m_petExhibition = FindObjectOfType<PetsExhibition>();
        }
        m_petExhibition.SwitchCurrentPet(1);
    }


    private void OnClicked_Ads()
    {
        //播放广告前打一个点
        GameDataManager.Instance.AdBegin("兑换商店");
        // The reward request is sent only when the ad reports it finished.
        Advertising.Instance.ShowAD(AdScene.ExchangeShop, finished => { if (finished) GetRewardAfterVideoCompleted(); });
    }

    private bool UpdateRewardAfterWatchAdvertisement(IEvent evt)
    {
        CSMsgResBody msgBody = ((CSMsgResponse)evt.GetParam1()).Body;
        // Only a Succeed result updates coins and logs the gain; any other result is ignored.
        if (msgBody.WatchAdvertisement.result == Result.Succeed)
        {
            //播放视频奖励广告 每日任务奖励
            int itemId = (int)msgBody.WatchAdvertisement.itemID;
            int itemCount = (int)msgBody.WatchAdvertisement.itemCount;
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.UpdateMainSceneCoin, itemId, itemCount));
            GameDataManager.Instance.GameItemReceived("宠物币",itemCount, "观看广告");
        }

        return false;
    }

    private bool FillItemData(IEvent evt)
    {
        EXCHANGE_SHOP_DATA data = (EXCHANGE_SHOP_DATA)evt.GetParam1();
        // Param2 must be a boxed int; m_arrowState describes its values.
        m_arrowState = (int)evt.GetParam2();
        m_exchangeShopItem.FillDataWithExchangeShopData(data);
        switch (m_arrowState)
        {
            case 0:
                m_previousPet.gameObject.SetActive(false);
                m_nextPet.gameObject.SetActive(true);
                break;
            case 1:
                m_previousPet.gameObject.SetActive(true);
                m_nextPet.gameObject.SetActive(true);
                break;
            case 2:
                m_previousPet.gameObject.SetActive(true);
                m_nextPet.gameObject.SetActive(false);
                break;
        }

        // Reuses the same event, since both handlers read an EXCHANGE_SHOP_DATA from param1.
        SetDecorationActive(evt);

        return false;
    }

    private bool SetDecorationActive(IEvent evt)
    {
        EXCHANGE_SHOP_DATA data = (EXCHANGE_SHOP_DATA)evt.GetParam1();
        // The decoration tabs and list are usable only when the player owns the row's reward pet;
        // otherwise the lock sprite covers them.
        ObjPet pet = Singleton<GameSaver>.Instance.Recoder.FindPet(data.REWARD);
        if (pet == null)
        {
            m_typeBtnsGrid.gameObject.SetActive(false);
            m_scrollView.gameObject.SetActive(false);
            m_lockingSprite.gameObject.SetActive(true);
        }
        else
        {
            m_scrollView.gameObject.SetActive(true);
            m_typeBtnsGrid.gameObject.SetActive(true);
            m_lockingSprite.gameObject.SetActive(false);
        }
        return false;
    }

    /// <summary>
    /// evt defaults to null so the ad callback can call this directly. The reply arrives as
    /// CSResWatchAdvertisement and is handled in UpdateRewardAfterWatchAdvertisement.
    /// </summary>
    private bool GetRewardAfterVideoCompleted(IEvent evt = null)
    {
        Debugger.LogDebug("[kiro] 看完广告可以拿奖励了");
        CSMsgReqBody msgBody = new CSMsgReqBody();
        int msgId = msgBody.Construct(typeof(CSReqWatchAdvertisement));
        GameSystem.NetSys.SendMsg(msgBody, msgId);
        return false;
    }
}
