/*
 * Fills one shop list entry for a gift package. FillData looks up the gift by REWARD, sets the
 * icon and name, and applies the sale state. It wires the button to raise ShowShopPackageDetail
 * with the shop ID. The entry listens to UpdateSceneInfo from Awake until OnDestroy, and
 * UIShopPackageDetail raises that event after a buy response, so the entry rechecks its sold state
 * then. The handler reads the records that FillData sets.
 */
using System;
using UnityEngine;

public class UIShopTilePackageItem : UnityEngine.MonoBehaviour
{
    private SHOP_DATA m_shopItemData;

    private GIFT_DATA m_giftData;

    public UITexture m_itemIcon;

    public UITexture m_dimaondIcon;

    public DaldanexButton m_detailBtn;

    public DaldanexLabel m_name;

    public DaldanexLabel m_btnLabel;

    public DaldanexLabel m_price;

    private void Awake()
    {
        SystemAddEvents();
    }

    private void OnDestroy()
    {
        SystemDetachEvents();
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(GameEventID.PlayerData.UpdateSceneInfo, UpdateShopItemInfo);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(GameEventID.PlayerData.UpdateSceneInfo, UpdateShopItemInfo);
    }

    private void OnShopItemClick()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIBase.ShowShopPackageDetail, m_shopItemData.ID));
    }

    private bool UpdateShopItemInfo(IEvent evt = null)
    {
        switch (m_shopItemData.SELL)
        {
            case 1:
                {
                    // With SELL 1 the package is sold only when every reward ID is in the bag. For
                    // example, with rewards "5:1" and "6:2" and only 5 owned, the first missing ID
                    // calls OnSell and ends the loop. An empty reward list counts as sold.
                    string[] rewards = m_giftData.REWARD;
                    foreach (string reward in rewards)
                    {
                        // Only the part before the first ':' is used as the item ID, and int.Parse
                        // throws if it is not a number.
                        string[] itemInfo = reward.Split(':');
                        int id = int.Parse(itemInfo[0]);
                        ObjItem objItem = Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(id);
                        if (objItem == null)
                        {
                            OnSell();
                            return false;
                        }
                    }
                    
                    Sold();
                    break;
                }
            case 2:
                NextSell();
                break;
        }
        return true;
    }

    public void FillData(SHOP_DATA shopItemData)
    {
        m_shopItemData = shopItemData;
        // Throws if REWARD has no entry in the gift table.
        m_giftData = DICT_GIFT.Para[m_shopItemData.REWARD];
        m_itemIcon.mainTexture = ResLoader.Load<Texture>(m_giftData.ICON);
        m_name.Text = m_shopItemData.NAME;
        UpdateShopItemInfo();

        UIEventListener.Get(m_detailBtn.gameObject).onClick = delegate
        {
            OnShopItemClick();
        };
    }

    private void Sold()
    {
        m_btnLabel.Text = "已购买";
        m_btnLabel.gameObject.SetActive(true);
        m_price.gameObject.SetActive(false);
    }

    /// <summary>
    /// If the spend item is not in the item table, the diamond icon and price keep their old values
    /// but are still shown.
    /// </summary>
    private void OnSell()
    {
        if (DICT_ITEMS.Para.TryGetValue(m_shopItemData.SPEND_ITEM, out ITEMS_DATA value))
        {
            m_dimaondIcon.mainTexture = ResLoader.Load<Texture>(value.ICON);
            m_price.Text = $" {m_shopItemData.PRICE} ";
        }
        m_btnLabel.gameObject.SetActive(false);
        m_price.gameObject.SetActive(true);
    }

    private void NextSell()
    {
        m_btnLabel.Text = $"敬请期待";
        m_btnLabel.gameObject.SetActive(true);
        m_price.gameObject.SetActive(false);
    }
}
