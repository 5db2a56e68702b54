/*
 * Shows the market popout as a grid of offers, keeping only entries whose sold item is produced by
 * an unlocked building. The list is rebuilt each time the popout is shown and whenever a
 * Market_UpdateMarket event arrives, which UIMarketItem raises after a successful purchase.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Popout_MarketInterface : PopoutBase
{
    public TT2Grid m_grid;
    private List<UIMarketItem> m_items;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] {
             new SysEventData(EEventType.Market_UpdateMarket, UpdateMarket)
        };
    }
    private bool UpdateMarket(IEvent evt)
    {
        UpdateMarket();
        return false;
    }
    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        // While teaching is active, the saved market items are refreshed first, so the grid is
        // built from the refreshed list.
        if(TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            Singleton<GameSaver>.Instance.Recoder.m_market.RefreshMarketItems();
        }
        UpdateMarket();
    }

    private void UpdateMarket()
    {
        List<int> unlocbBuildingProductionId = TT2Helper.GetUnlockBuildingProductionId();

        List<ObjMarketItem> items = new List<ObjMarketItem>();

        MARKET_DATA DATA = null;
        foreach (ObjMarketItem item in Singleton<GameSaver>.Instance.Recoder.m_market.m_items)
        {
            // An entry is dropped if its market id has no table row or if its SELL_ITEM_ID is not
            // in the unlocked list; DATA is only an out target.
            if (DICT_MARKET.Para.TryGetValue(item.m_marketId, out DATA) && unlocbBuildingProductionId.Contains(DATA.SELL_ITEM_ID))
            {
                items.Add(item);
            }
        }

        // The created cells are kept so GetFirstItem can hand one out.
        m_items = m_grid.CreateChildren<UIMarketItem>(items);
    }

    public UIMarketItem GetFirstItem()
    {
        if (m_items != null && m_items.Count > 0)
        {
            // Returns the first non-null cell, or null when the list is unset or empty.
            return m_items.Find((x) => { return x != null; });
        }
        return null;
    }
}
