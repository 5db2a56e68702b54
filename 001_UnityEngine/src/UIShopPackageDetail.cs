/*
 * Shows the detail panel for a gift package and handles buying it. ShowShopPackageDetail opens it
 * with a shop ID. OnShowed looks up the shop and gift records, fills the title and description,
 * and builds reward icons for type 2. It then sets the buy button from SELL and from what the bag
 * already holds. Buying shows a waiting pop-up and sends a buy request with the product ID. The
 * buy response is handled only while a record is loaded. It then hides the panel and raises
 * refresh and hint events. OnHided clears both records and raises UIClose.
 */
using csproto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIShopPackageDetail : UIBase
{
    /// <summary>
    /// Set in OnShowed and cleared in OnHided. OnRespBuyShopItem uses it as its sign that the panel
    /// is open.
    /// </summary>
    private SHOP_DATA m_shopItemData;

    private GIFT_DATA m_giftData;

    public DaldanexLabel m_title;

    public UIButton m_cancelBtn;

    public DaldanexButton m_buyBtn;

    public DaldanexLabel m_description;

    public UITexture m_spendItemIcon;

    public DaldanexLabel m_spendItemCount;

    public DaldanexScrollGrid m_packageGrid;

    public DaldanexIcon m_packageItemPrefab;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(GameEventID.UIBase.ShowShopPackageDetail, new GameEventHandle(Show)),
            new SysEventData(CSProtoExtension.GetProtocolID(typeof(CSResBuyShopItem)), new GameEventHandle(OnRespBuyShopItem))
        };
    }

    protected override void OnStarted()
    {
        Hide(null);
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_buyBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnClick_Buyproduct);
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnClick_CloseDetail);
    }

    private void OnClick_Buyproduct(GameObject go = null)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UI.ShowPopWaiting, "正在支付，请稍后"));
        CSMsgReqBody cSMsgReqBody = new CSMsgReqBody();
        // Construct prepares the body for the request type and returns its protocol ID, which
        // SendMsg needs with the body. BuyShopItem is filled only after this call.
        int protoId = cSMsgReqBody.Construct(typeof(CSReqBuyShopItem));
        cSMsgReqBody.BuyShopItem.productID = (uint)m_shopItemData.ID;
        GameSystem.NetSys.SendMsg(cSMsgReqBody, protoId, 0u);
    }

    private void OnClick_CloseDetail(GameObject go)
    {
        Hide(null);
    }

    private bool OnRespBuyShopItem(IEvent evt)
    {
        // The response event arrives however the panel stands, so it is acted on only while a shop
        // record is loaded.
        if (m_shopItemData != null)
        {
            CSMsgResBody body = ((CSMsgResponse)evt.GetParam1()).Body;
            string text = "";
            text = (body.BuyShopItem.result == Result._SUCCESS) ? "购买成功" : "购买失败";
            if (body.BuyShopItem.result == Result._SUCCESS)
            {
                string msg = $"购买礼包：{m_giftData.ID}";
                // Only a successful purchase is recorded, using the shop PRICE as the amount and a
                // message naming the gift ID.
                UnitySingleton<GameDataManager>.Instance.GameItemUsed("宝石", m_shopItemData.PRICE, msg);
            }
            Hide(null);
            // UpdateSceneInfo is the event that UIShopSceneItem and UIShopTilePackageItem listen
            // to, so the list entries recheck their sold state after a purchase.
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.PlayerData.UpdateSceneInfo));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.PlayerData.UpdateBagInfo));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UI.ShowPopHintMsg, text));
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UI.ShowNewResetLayer));
        }
        return false;
    }

    protected override void OnShowed(IEvent evt = null)
    {
        // The first parameter is the shop ID, which UIShopTilePackageItem sends when its entry is
        // clicked. The lookup throws if that ID is not in the shop table.
        int key = Convert.ToInt32(evt.GetParam1());
        m_shopItemData = DICT_SHOP.Para[key];
        m_giftData = DICT_GIFT.Para[m_shopItemData.REWARD];
        m_title.Text = m_giftData.NAME;
        m_description.Text = m_giftData.DESCRIPTION;
        // Only type 2 rebuilds the icon grid; other types leave the grid as the last fill left it.
        switch (m_shopItemData.TYPE)
        {
            case 2:
                CreateTileIcons();
                break;
        }
        // With SELL 1 the package stays buyable unless every reward ID is already in the bag. For
        // example, with rewards "101:1" and "102:1" and only 101 owned, BookOnSales runs. An empty
        // reward list leads straight to BookSold. A SELL other than 1 or 2 leaves the button as it
        // was.
        switch (m_shopItemData.SELL)
        {
            case 1:
                {
                    string[] rewards = m_giftData.REWARD;
                    foreach (string reward in rewards)
                    {
                        // Only the part before the first ':' is used, and int.Parse throws if it
                        // is not a number.
                        string[] itemInfo = reward.Split(':');
                        int id = int.Parse(itemInfo[0]);
                        ObjItem objItem = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(id);
                        if (objItem == null)
                        {
                            BookOnSales();
                            return;
                        }
                    }
                    BookSold();
                    break;
                }
            case 2:
                BookNextSell();
                break;
        }
    }

    protected override void OnHided(IEvent evt = null)
    {
        m_shopItemData = null;
        m_giftData = null;
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UI.UIClose));
    }

    /// <summary>
    /// Keeps only rewards whose ID is in the tile behaviour table and skips any others. Each kept
    /// reward becomes a name and icon pair for CreateIcons.
    /// </summary>
    private void CreateBehaviorIcons()
    {
        List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
        string[] rewards = m_giftData.REWARD;
        foreach (string reward in rewards)
        {
            string[] itemInfo = reward.Split(':');
            int key = int.Parse(itemInfo[0]);
            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(key, out TILE_BEHAVIOR_PREFAB_DATA value))
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add("IconName", value.NAME);
                dictionary.Add("IconPath", value.ICON);
                list.Add(dictionary);
            }
        }
        CreateIcons(list);
    }

    /// <summary>
    /// Works like CreateBehaviorIcons but looks IDs up in the tile table.
    /// </summary>
    private void CreateTileIcons()
    {
        List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
        string[] rewards = m_giftData.REWARD;
        foreach (string reward in rewards)
        {
            string[] itemInfo = reward.Split(':');
            int key = int.Parse(itemInfo[0]);
            if (DICT_TILE_PREFAB.Para.TryGetValue(key, out TILE_PREFAB_DATA value))
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add("IconName", value.NAME);
                dictionary.Add("IconPath", value.ICON);
                list.Add(dictionary);
            }
        }
        CreateIcons(list);
    }

    private void CreateIcons(List<Dictionary<string, string>> itemInfos)
    {
        m_packageGrid.gameObject.SetActive(true);
        // Old icons are destroyed first, so showing another package does not add to the previous
        // set.
        NGUITools.DestroyChildren(m_packageGrid.m_grid.transform);
        foreach (Dictionary<string, string> itemInfo in itemInfos)
        {
            DaldanexIcon daldanexIcon = UnityEngine.Object.Instantiate(m_packageItemPrefab);
            // Setting transform.parent keeps the world scale, so the local scale is reset to one
            // to match the grid.
            daldanexIcon.transform.parent = m_packageGrid.m_grid.transform;
            daldanexIcon.transform.localScale = UnityEngine.Vector3.one;
            daldanexIcon.Name = itemInfo["IconName"];
            daldanexIcon.IconPath = itemInfo["IconPath"];
            daldanexIcon.gameObject.SetActive(true);
        }
        // Repositioning lays out the new children, and resetting the scroll view brings it back to
        // the start of the list.
        m_packageGrid.m_grid.Reposition();
        m_packageGrid.m_scrollView.ResetPosition();
    }

    private void BookSold()
    {
        m_spendItemCount.gameObject.SetActive(false);
        m_spendItemIcon.gameObject.SetActive(false);
        // Disabling both the button state and its collider stops it from taking clicks.
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        m_buyBtn.GetComponent<Collider>().enabled = false;
        m_buyBtn.Label.Text = "已购买";
        m_buyBtn.Label.gameObject.SetActive(true);
    }

    private void BookOnSales()
    {
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        m_buyBtn.GetComponent<Collider>().enabled = true;
        m_buyBtn.Label.gameObject.SetActive(false);
        // The price icon and count are shown only if the spend item is in the item table.
        // Otherwise they keep whatever visibility they had before.
        if (DICT_ITEMS.Para.TryGetValue(m_shopItemData.SPEND_ITEM, out ITEMS_DATA value))
        {
            m_spendItemCount.Text = m_shopItemData.PRICE.ToString();
            m_spendItemIcon.mainTexture = ResLoader.Load<Texture>(value.ICON);
            m_spendItemIcon.gameObject.SetActive(true);
            m_spendItemCount.gameObject.SetActive(true);
        }
    }

    private void BookNextSell()
    {
        m_spendItemCount.gameObject.SetActive(false);
        m_spendItemIcon.gameObject.SetActive(false);
        m_buyBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
        m_buyBtn.GetComponent<Collider>().enabled = false;
        m_buyBtn.Label.Text = $"敬请期待";
        m_buyBtn.Label.gameObject.SetActive(true);
    }
}
