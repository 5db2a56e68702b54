/*
 * A grid cell for one market offer, where units of an item are bought with another item at a
 * per-unit price. SetData_Inherit binds the offer, looks up its table row, shows icons and the
 * unit price, and computes how many units the bag can pay for. The slider picks a fraction of that
 * maximum. Buying sends the chosen count to the market, then recomputes the maximum, resets the
 * slider and raises Market_UpdateMarket so the popout rebuilds its list.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIMarketItem : UIPrefab
{
    public Image m_buyItemIcons;
    public Image m_needItemIcon;
    public UIItem m_selfInfo;
    public Slider m_buySlider;
    [NonSerialized]
    public ObjMarketItem m_itemData;
    public MARKET_DATA m_MARKET;
    public Button m_buyBtn;
    public Image m_discountIcon;
    public Text m_totalPriceTx;
    public Text m_buyCountTx;
    public Text m_maxBuyCountTx;
    public Text m_unitPriceTx;
    public Button m_minBtn;
    public Button m_maxBtn;

    /// <summary>
    /// m_buyCount and m_totalPrice are derived from the slider; m_maxBuyCount is derived from the
    /// bag count.
    /// </summary>
    private double m_totalPrice;
    private double m_buyCount;
    private double m_maxBuyCount;

    protected override void Awake_Inherit()
    {
        m_buySlider.onValueChanged.AddListener((float value) => {
            // The slider value scales the maximum and is floored, so a maximum of 7 at 0.5 buys 3.
            // The total uses the unfloored m_preItemNeedCount.
            m_buyCount = Math.Floor(m_maxBuyCount * value);
            m_totalPrice = m_buyCount * m_itemData.m_preItemNeedCount;

            TT2Helper.SetText(m_buyCountTx, m_buyCount);
            TT2Helper.SetText(m_totalPriceTx, m_totalPrice);
        });
        m_buyBtn.onClick.AddListener(() => {
            OnClick_Buy();

			GameSystem.EventMgr.TriggerEvent (new GameEvent(EEventType.Teacher_ClickMarketItem));
        });
        m_minBtn.onClick.AddListener(() => {
            ResetSlideValue();
        });
        m_maxBtn.onClick.AddListener(() => {
            // Setting the slider value fires onValueChanged, so the count and price texts update
            // through the listener above.
            m_buySlider.value = 1f;
        });
    }

    private void OnClick_Buy()
    {
		// This tutorial event is raised before the zero check, so it fires even when nothing is
		// bought.
		GameSystem.EventMgr.TriggerEvent(new GameEvent (EEventType.Teacher_ClickMarketBuyPopoutComfirmBtn));
        // A zero count, from the slider at 0 or a maximum below 1, is rejected before the market
        // is called.
        if (m_buyCount == 0d)
        {
            TT2Helper.ShowTips("购买失败");
            return;
        }

        ObjMarketBuyRes result = Singleton<GameSaver>.Instance.Recoder.m_market.BuyItem(m_itemData, m_buyCount);
        if (result.m_res)
        {
            TT2Helper.ShowTips("购买成功");
            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.MarketBuyOnce, result.m_getItem.m_id, result.m_getItem.m_count);

            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Market_Exchange);

            // After paying, the maximum is recomputed from the new bag count and the slider drops
            // back to zero units.
            SetMaxBuyCount(m_MARKET.NEED_ITEM_ID, m_itemData.m_preItemNeedCount);
            ResetSlideValue();

            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Market_UpdateMarket));
        }
        else
        {
            TT2Helper.ShowTips("资源不足");
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
        }
    }
    protected override void SetData_Inherit(IList datas, int index)
    {
        m_itemData = datas[index] as ObjMarketItem;
        // The displayed unit price and the maximum both use this floored price.
        double preNeedCount = Math.Floor(m_itemData.m_preItemNeedCount);
        // With no table row, the cell keeps m_itemData but its icons and texts are left unchanged.
        if (!DICT_MARKET.Para.TryGetValue(m_itemData.m_marketId, out m_MARKET))
            return;

        TT2Helper.PrefabIcon prefabIcons = TT2Helper.GetPrefabIcon(m_itemData.m_marketId);
        TT2Helper.LoadSprite(m_buyItemIcons, prefabIcons);
        TT2Helper.LoadSprite(m_buySlider.handleRect.GetComponent<Image>(), prefabIcons);

        // The maximum is only recomputed when m_selfInfo is assigned; otherwise m_maxBuyCount
        // keeps its previous value.
        if (m_selfInfo)
        {
            m_selfInfo.SetData(new ItemData(m_MARKET.NEED_ITEM_ID, preNeedCount));
            TT2Helper.SetText(m_unitPriceTx, preNeedCount);
            m_needItemIcon.sprite = m_selfInfo.m_icon.sprite;
            SetMaxBuyCount(m_MARKET.NEED_ITEM_ID, preNeedCount);
        }

        // The reference price is the integer midpoint of the two table counts, e.g. 10 and 15 give
        // 12. The discount icon shows when the floored unit price is below it.
        int playerPrice = (m_MARKET.NEED_ITEM_COUNT[0] + m_MARKET.NEED_ITEM_COUNT[1]) / 2;
        TT2Helper.SetGameObjectActive(m_discountIcon.gameObject, playerPrice > preNeedCount);

        ResetSlideValue();
    }

    private void ResetSlideValue()
    {
        m_buySlider.value = 0f;
    }

    private void SetMaxBuyCount(int needItemID, double preNeedCount)
    {
        double myNeedCount = Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(needItemID);
        // For example, 250 owned at 30 each gives floor(8.33) = 8. Below 1, all four controls are
        // disabled.
        m_maxBuyCount = Math.Floor(myNeedCount / preNeedCount);
        m_minBtn.interactable = m_maxBuyCount >= 1;
        m_maxBtn.interactable = m_maxBuyCount >= 1;
        m_buyBtn.interactable = m_maxBuyCount >= 1;
        m_buySlider.interactable = m_maxBuyCount >= 1;
        TT2Helper.SetText(m_maxBuyCountTx, m_maxBuyCount);
    }
}
