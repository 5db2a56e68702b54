/*
 * Keeps the market's saved state: a list of trade offers, each pairing a DICT_MARKET row id with a
 * per-unit price paid in that row's need item, and a flag recording whether the market was entered
 * today. RefreshMarketItems rebuilds the offers from the table. BuyItem charges the shared
 * GameSaver bag for an offer, grants the sold item and updates the purchase counters in the save
 * record. OnNewDay clears the entry flag, and the ISaveData hooks do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ObjMarket : ISaveData
{
    public bool m_hadEnterMarket;

    public List<ObjMarketItem> m_items = new List<ObjMarketItem>();

    #region ISaveData 成员

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
    }

    #endregion

    /// <summary>
    /// 刷新交易所项目需求数量
    /// </summary>
    public void RefreshMarketItems()
    {
        // Clearing first means the list ends with exactly one offer per table row, and offers for
        // rows no longer in the table are dropped.
        m_items.Clear();
        foreach (var item in DICT_MARKET.Para)
        {
            // The per-unit price is drawn between the two bounds of NEED_ITEM_COUNT and raised to
            // at least 1, so a draw of 0 still costs one need item per unit.
            double needCount = UnityEngine.Random.Range(item.Value.NEED_ITEM_COUNT[0], item.Value.NEED_ITEM_COUNT[1]);
            if (needCount < 1)
            {
                needCount = 1;
            }
            m_items.Add(new ObjMarketItem(item.Key, needCount));
        }
    }

    /// <summary>
    /// 购买商品,只管扣除资源，和给予商品
    /// </summary>
    /// <param name="markData"></param>
    /// <param name="count"></param>
    public ObjMarketBuyRes BuyItem(ObjMarketItem markData, double count)
    {
        ObjMarketBuyRes res = new ObjMarketBuyRes();
        if (markData != null)
        {
            MARKET_DATA data = null;
            if (DICT_MARKET.Para.TryGetValue(markData.m_marketId, out data))
            {
                // The total cost is the stored per-unit price times count; for example, price 2.5
                // and count 4 removes 10 need items. Nothing is granted unless ReduceItem reports
                // success, so a failed purchase returns m_res false with m_getItem null.
                if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(data.NEED_ITEM_ID, markData.m_preItemNeedCount * count))
                {
                    var bagItem = new ItemData(data.SELL_ITEM_ID, count);
                    Singleton<GameSaver>.Instance.AddItem(bagItem);
                    Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_marketBuyItem.AddItem(data.ID,count);
                    Singleton<GameSaver>.Instance.Recoder.m_systemValue.MarketBuyTimes += 1;
                    res.m_res= true;
                    res.m_getItem = bagItem;
                }
            }
        }
        return res;
    }
    
    public void OnNewDay()
    {
        m_hadEnterMarket = false;
    }

    public void OnEnterMarket()
    {
        // Only the first entry of a day changes the flag, and OnNewDay resets it.
        if (!m_hadEnterMarket)
        {
            m_hadEnterMarket = true;
        }
    }
}

[Serializable]
public class ObjMarketItem
{
    public int m_marketId;

    /// <summary>
    /// Price in NEED_ITEM_ID units for one unit of SELL_ITEM_ID, fixed when the offers were last
    /// refreshed.
    /// </summary>
    public double m_preItemNeedCount;

    public ObjMarketItem()
    {

    }

    public ObjMarketItem(int id, double needItemCount)
    {
        this.m_marketId = id;
        this.m_preItemNeedCount = needItemCount;
    }
}

/// <summary>
/// Result of BuyItem; m_getItem is set only when m_res is true.
/// </summary>
public class ObjMarketBuyRes
{
    public bool m_res;
    public ItemData m_getItem;
}
