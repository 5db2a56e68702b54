/*
 * Keeps the player's businessmen as a saved list of per-series ObjBusinessmanData plus the highest
 * level any of them has reached. On entering the game it drops entries whose id is gone from
 * DICT_BUSINESSMAN and adds a locked level-1 entry for each configured series not yet owned. It
 * then lets every entry reload its table data and order lottery, and unlocks those the character
 * qualifies for. Order queries and removals fan out to every entry, and BuyExp charges the table's
 * item cost before upgrading one businessman.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

[Serializable]
public class ObjBusinessman : ISaveData
{
    /// <summary>
    /// 拥有的商人数据
    /// </summary>
    public List<ObjBusinessmanData> m_businessmanDatas = new List<ObjBusinessmanData>();
    /// <summary>
    /// 最高商人等级
    /// </summary>
    public int m_highestLevel = 1;

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
        foreach (var businessman in m_businessmanDatas)
        {
            businessman.OnMorrowEnterGame();
        }
    }

    /// <summary>
    /// Stale entries are removed first so that a series whose old id left the table counts as
    /// unowned and gets a fresh level-1 entry below.
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        RemoveUnusefulBusinessman();

        //初始化
        var initInfo = new StringBuilder("[wei]初始化可用商人:\n");
        foreach (var seriesId in TT2Helper.BusinessmanSeriesIds.Keys)
        {
            BUSINESSMAN_SERIES_ID_DATA seriesDATA = null;
            BUSINESSMAN_DATA businessmanDATA = null;
            // A series is skipped when already owned, missing from DICT_BUSINESSMAN_SERIES_ID, or
            // when its LEVEL1_ID has no DICT_BUSINESSMAN row.
            if (!m_businessmanDatas.Exists(x => x.m_seriesId == seriesId)
                && DICT_BUSINESSMAN_SERIES_ID.Para.TryGetValue(seriesId, out seriesDATA)
                && DICT_BUSINESSMAN.Para.TryGetValue(seriesDATA.LEVEL1_ID, out businessmanDATA))
            {
                var newData = new ObjBusinessmanData()
                {
                    m_seriesId = seriesId,
                    m_businessmanId = seriesDATA.LEVEL1_ID,
                    m_level = TT2Helper.GetBusinessmanLevel(seriesDATA.LEVEL1_ID),
                    m_DATA = businessmanDATA
                };
                m_businessmanDatas.Add(newData);
                initInfo.AppendFormat("新商人:id:{0},name:{1}\n", newData.m_businessmanId, newData.m_DATA.NAME);
            }
        }
        // Runs for new entries too, filling m_DATA and rebuilding each order item lottery before
        // the unlock check.
        for (int i = m_businessmanDatas.Count - 1; i >= 0; i--)
        {
            m_businessmanDatas[i].OnEnterGame(offlineSeconds);
        }
        Debugger.Log(initInfo.ToString());

        // The unlocked list is discarded here, so entering the game reports no BusinessmanUnlock
        // operation.
        CheckUnlockBusinessman();
    }

    /// <summary>
    /// 玩家升级
    /// </summary>
    /// <returns>返回新解锁的商人</returns>
    public List<ObjBusinessmanData> OnCharUpgrade()
    {
        var newUnlockBusinessman = CheckUnlockBusinessman();
        // Only when something unlocked do all entries rebuild their order items and a single
        // BusinessmanUnlock operation get reported.
        if (newUnlockBusinessman.Count > 0)
        {
            foreach (var businessman in m_businessmanDatas)
            {
                businessman.OnCharUpgrade();
            }
            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.BusinessmanUnlock, 0,1);
        }
        return newUnlockBusinessman;
    }

    /// <summary>
    /// Unlocks each locked entry whose series the character can now unlock; Unlock also marks it
    /// new. Returns an empty list when nothing changed.
    /// </summary>
    List<ObjBusinessmanData> CheckUnlockBusinessman()
    {
        var newUnlockBusinessman = new List<ObjBusinessmanData>();
        foreach (var businessman in m_businessmanDatas)
        {
            if (businessman.m_isLock)
            {
                if (Singleton<GameSaver>.Instance.Recoder.m_char.BusinessmanCanUnlock(businessman.m_seriesId))
                {
                    businessman.Unlock();
                    newUnlockBusinessman.Add(businessman);
                }
            }
        }
        return newUnlockBusinessman;
    }

    /// <summary>
    /// 清除已失效的商人
    /// </summary>
    public void RemoveUnusefulBusinessman()
    {
        // Walks backward so RemoveAt does not skip the element that shifts into the removed slot;
        // null entries are dropped as well.
        for (int i = m_businessmanDatas.Count - 1; i >= 0; i--)
        {
            var data = m_businessmanDatas[i];
            if (data == null || !DICT_BUSINESSMAN.Para.ContainsKey(data.m_businessmanId))
            {
                m_businessmanDatas.RemoveAt(i);
                Debugger.Log("[wei]清除不在表里的商人,{0}", data != null ? (object)data.m_seriesId : "null");
            }
        }
    }

    public void RemoveUnusefulOrder()
    {
        foreach (var data in m_businessmanDatas)
        {
            data.RemoveUnusefulOrder();
        }
    }

    public void RemoveOrderById(int orderId)
    {
        foreach (var businessman in m_businessmanDatas)
            businessman.RemoveOrderById(orderId);
    }

    public void RemoveAllOrder()
    {
        foreach (var businessman in m_businessmanDatas)
            businessman.RemoveAllOrder();
    }

    public bool ContainsOrder(int id)
    {
        foreach (var data in m_businessmanDatas)
        {
            if (data.ContainsOrder(id))
                return true;
        }
        return false;
    }

    public ObjBusinessmanData GetBusinessmanBySeriesId(int businessmanSeriesId)
    {
        return m_businessmanDatas.Find(x => x.m_seriesId == businessmanSeriesId);
    }

    /// <summary>
    /// 得到目标商人是否为最低等级
    /// </summary>
    public bool BusinessmanLevelLow(ObjBusinessmanData m_data)
    {
        if (m_data == null)
            return false;
        // True only when strictly below every other series' level; ties give false, e.g. levels 2,
        // 3, 2 with the target at 2 returns false. With no other entries the minimum stays
        // int.MaxValue, so any lower level returns true.
        var lowestLevel = int.MaxValue;
        foreach (var businessmanData in m_businessmanDatas)
        {
            if (businessmanData.m_seriesId != m_data.m_seriesId)
            {
                if (businessmanData.m_level < lowestLevel)
                    lowestLevel = businessmanData.m_level;
            }
        }
        return m_data.m_level < lowestLevel;
    }

    /// <summary>
    /// Returns the first businessman holding the order, or null.
    /// </summary>
    public ObjBusinessmanData GetBusinessmanByOrderId(int orderId)
    {
        return m_businessmanDatas.Find(x => x.ContainsOrder(orderId));
    }

    public int GetNewBusinessmanCount()
    {
        return m_businessmanDatas.FindAll(x => x.m_isNew).Count;
    }

    public void HideNewBusinessman()
    {
        foreach (var data in m_businessmanDatas)
            data.SetNotNew();
    }

    /// <summary>
    /// Checks run in order: a missing entry or table row gives NotData, a capped level gives
    /// MaxLevel, and only then is NEED_ITEM_COUNT of NEED_ITEM_ID taken from the bag, so nothing is
    /// charged on the first two failures.
    /// </summary>
    public BuyExpRes BuyExp(int businessmanSeriesId)
    {
        var res = new BuyExpRes();
        var businessman = m_businessmanDatas.Find(x => x.m_seriesId == businessmanSeriesId);
        BUSINESSMAN_DATA DATA = null;
        if (businessman == null || !DICT_BUSINESSMAN.Para.TryGetValue(businessman.m_businessmanId, out DATA))
        {
            res.SetRes(BuyExpRes.EBuyExpRes.NotData);
            return res;
        }

        if (!TT2Helper.BusinessmanCanUpgrade(businessman.m_businessmanId))
        {
            res.SetRes(BuyExpRes.EBuyExpRes.MaxLevel);
            return res;
        }

        if (!Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(DATA.NEED_ITEM_ID, DATA.NEED_ITEM_COUNT))
        {
            res.SetRes(BuyExpRes.EBuyExpRes.NotEnoughMoney);
            TT2Helper.ShowTips(string.Format("{0}不足", TT2Helper.GetPrefabName(DATA.NEED_ITEM_ID)));
            return res;
        }

        var localRes = businessman.AddExp();
        switch (localRes)
        {
            case EResearchUpgradeRes.AddExp:
                res.SetRes(BuyExpRes.EBuyExpRes.AddExp);
                break;
            case EResearchUpgradeRes.MaxLevel:
                res.SetRes(BuyExpRes.EBuyExpRes.MaxLevel);
                break;
            case EResearchUpgradeRes.Upgrade:
                // m_highestLevel only ever rises.
                if (businessman.m_level > this.m_highestLevel) { this.m_highestLevel = businessman.m_level; Debugger.Log("[wei]更新商人最高等级:{0}", m_highestLevel); }
                res.SetRes(BuyExpRes.EBuyExpRes.Upgrade);
                break;
        }
        return res;
    }
}
