/*
 * Fills one shop list entry for a gift offer. FillData finds the gift by the shop record's REWARD
 * id, loads its icon, and sets the name. It wires the button to raise ShowShopDiamondDetail with
 * the whole shop record. The price labels depend on whether a discount price is set.
 */
using UnityEngine;

public class UIShopDiamondItem : UnityEngine.MonoBehaviour
{
    private SHOP_DATA m_shopItemData;

    private GIFT_DATA m_giftData;

    public UITexture m_itemIcon;

    public DaldanexButton m_detailBtn;

    public DaldanexLabel m_name;

    public DaldanexLabel m_dicountPrice;

    public DaldanexLabel m_originalPrice;

    private void OnShopItemClick()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.UIBase.ShowShopDiamondDetail, m_shopItemData));
    }

    public void FillData(SHOP_DATA shopItemData)
    {
        m_shopItemData = shopItemData;
        // Throws if REWARD has no entry in the gift table.
        m_giftData = DICT_GIFT.Para[m_shopItemData.REWARD];
        m_itemIcon.mainTexture = ResLoader.Load<Texture>(m_giftData.ICON);
        m_name.Text = m_shopItemData.NAME;
        UIEventListener.Get(m_detailBtn.gameObject).onClick = delegate
        {
            OnShopItemClick();
        };
        // A DISCOUNT_PRICE of 0 means no sale. For example, PRICE 6 and DISCOUNT_PRICE 3 give a
        // struck-through "6.00" and "3.00", and the button text is emptied. With DISCOUNT_PRICE 0
        // the button itself shows "6.00".
        bool onSale = m_shopItemData.DISCOUNT_PRICE != 0;
        if (onSale)
        {
            m_detailBtn.Label.Text = "";
            m_originalPrice.Text = $"[s]原价 ￥{m_shopItemData.PRICE:f2}[/s]";
            m_dicountPrice.Text = $"优惠折扣价 ￥{m_shopItemData.DISCOUNT_PRICE:f2} ";
        }
        else
        {
            m_detailBtn.Label.Text = $"￥{m_shopItemData.PRICE:f2} ";
        }
        // Both price labels are shown only on sale, so a reused entry hides labels left over from
        // an earlier fill.
        m_originalPrice.gameObject.SetActive(onSale);
        m_dicountPrice.gameObject.SetActive(onSale);
    }
}
