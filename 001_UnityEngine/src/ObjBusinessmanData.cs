/*
 * Saved state of one businessman series: current id and level, lock and new flags, purchase count,
 * in-progress order ids and an OrderLottery of items its orders can ask for. m_DATA is not saved;
 * OnEnterGame reloads it from DICT_BUSINESSMAN and must succeed before CheckNewOrderItem, which
 * reads it. AddExp moves the entry to the next level's id and rebuilds the order lottery.
 * GetOrderItem first draws how many grid slots an order fills, then draws that many items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

[System.Serializable]
public class ObjBusinessmanData : ISaveData
{
    /// <summary>
    /// 商人系列id
    /// </summary>
    public int m_seriesId = 0;
    /// <summary>
    /// 商人id
    /// </summary>
    public int m_businessmanId = 0;

    /// <summary>
    /// Mirrors m_isLock and is excluded from XML.
    /// </summary>
    [XmlIgnore]
    public bool IsUseful { get { return !m_isLock; } }
    /// <summary>
    /// 是否未解锁
    /// </summary>
    public bool m_isLock = true;
    /// <summary>
    /// 是否第一次，刚解锁
    /// </summary>
    public bool m_isNew = false;
    /// <summary>
    /// 等级
    /// </summary>
    public int m_level = 0;
    /// <summary>
    /// 购买次数
    /// </summary>
    public int m_buyTimes = 1;
    /// <summary>
    /// 进行中的订单
    /// </summary>
    public List<int> m_orderIds = new List<int>();
    /// <summary>
    /// 订单生产物品概率
    /// </summary>
    public OrderLottery m_orderItemIdLottery = new OrderLottery();

    /// <summary>
    /// Excluded from both binary and XML serialization, so it is null after loading until
    /// OnEnterGame or AddExp sets it.
    /// </summary>
    [System.NonSerialized]
    [XmlIgnore]
    public BUSINESSMAN_DATA m_DATA;

    /// <summary>
    /// Only the locked-to-unlocked transition marks the entry new; later calls do nothing.
    /// </summary>
    public void Unlock()
    {
        if (m_isLock)
        {
            m_isLock = false;
            m_isNew = true;
        }
    }

    /// <summary>
    /// Fires ShowLockBusinessmanIcon only on the transition from new, so repeated calls raise no
    /// extra events.
    /// </summary>
    public void SetNotNew()
    {
        if(m_isNew)
        {
            m_isNew = false;
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventCode.ShowLockBusinessmanIcon));
        }
    }

    /// <summary>
    /// The cost row is keyed by m_buyTimes, which starts at 1; returns null when
    /// DICT_RESEARCH_LEVEL_EXP has no row for it.
    /// </summary>
    public ItemData GetBuyExpConsume()
    {
        RESEARCH_LEVEL_EXP_DATA tmp = null;
        if (DICT_RESEARCH_LEVEL_EXP.Para.TryGetValue(m_buyTimes, out tmp))
        {
            return new ItemData(tmp.NEED_ITEM_ID, tmp.NEED_ITEM_COUNT);
        }
        return null;
    }

    /// <summary>
    /// 添加经验
    /// </summary>
    public EResearchUpgradeRes AddExp()
    {
        // Both counters grow before the level check, so a purchase at max level is still counted.
        m_buyTimes++;
        Singleton<GameSaver>.Instance.Recoder.m_systemValue.UpgradeBusinessmanTimes += 1;
        if (!TT2Helper.BusinessmanCanUpgrade(m_businessmanId))
        {
            return EResearchUpgradeRes.MaxLevel;
        }

        BUSINESSMAN_DATA DATA = null;
        if (DICT_BUSINESSMAN.Para.TryGetValue(TT2Helper.GetBusinessmanNextLevelId(m_businessmanId), out DATA))
        {
            m_businessmanId = DATA.ID; m_level = DATA.LEVEL; m_DATA = DATA;
            CheckNewOrderItem();
        }
        return EResearchUpgradeRes.Upgrade;
    }

    /// <summary>
    /// Rejects a duplicate id, and any add once the list holds m_meanTimeBusinessmanOrderCount
    /// orders.
    /// </summary>
    public bool CanAddOrder(int order)
    {
        if (m_orderIds.Contains(order))
            return false;
        if (m_orderIds.Count >= Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_meanTimeBusinessmanOrderCount)
            return false;
        return true;
    }

    /// <summary>
    /// Does not check the cap; CanAddOrder does.
    /// </summary>
    public void AddNewOrder(int orderId)
    {
        if (!m_orderIds.Contains(orderId))
            m_orderIds.Add(orderId);
    }

    public void RemoveAllOrder()
    {
        m_orderIds.Clear();
    }

    /// <summary>
    /// Keeps big orders and removes the rest, returning their ids in reverse list order because the
    /// loop runs backward.
    /// </summary>
    public List<int> RemoveAllOrderWithBigOrder()
    {
        List<int> IDs = new List<int>();
        for (int i = m_orderIds.Count - 1; i >= 0; i--)
        {
            if (!Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.IsBigOrder(m_orderIds[i]))
            {
                IDs.Add(m_orderIds[i]);
                m_orderIds.RemoveAt(i);
            }
        }
        return IDs;
    }

    public void RemoveUnusefulOrder()
    {
        for (int i = m_orderIds.Count - 1; i >= 0; i--)
        {
            if (!Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.OrderIsUseful(m_orderIds[i]))
                m_orderIds.RemoveAt(i);
        }
    }

    /// <summary>
    /// Remove drops the first match; AddNewOrder keeps ids unique.
    /// </summary>
    public void RemoveOrderById(int orderId)
    {
        if (m_orderIds.Contains(orderId))
            m_orderIds.Remove(orderId);
    }

    public bool ContainsOrder(int id)
    {
        return m_orderIds.Contains(id);
    }

    public void CompleteOrder(int orderId)
    {
    }

    public List<int> GetOrderItem()
    {
        var maxGridCount = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_orderGridCount;
        // The slot count is capped by both the configured grid count and the number of lottery
        // items; e.g. a cap of 3 with 2 items offers only counts 1 and 2, weighted by
        // m_order1Percent and m_order2Percent.
        if (m_orderItemIdLottery.Count < maxGridCount)
            maxGridCount = m_orderItemIdLottery.Count;
        if (maxGridCount <= 0)
        {
            Debugger.Log("[wei]获取订单数量失败,maxGridCount=0");
            return null;
        }

        Lottery gridCountLottery = new Lottery(new List<LotteryItem> { new LotteryItem(1, Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_order1Percent) });
        if (maxGridCount >= 2)
            gridCountLottery.AddItem(new LotteryItem(2, Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_order2Percent));
        if (maxGridCount >= 3)
            gridCountLottery.AddItem(new LotteryItem(3, Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_order3Percent));
        var gridCount = 0;
        var gridLottery = gridCountLottery.Lotte();
        if (gridLottery != null)
            gridCount = gridLottery.m_id;
        // A draw that yields nothing leaves 0, so null is returned just as for an empty lottery.
        if (gridCount == 0)
        {
            Debugger.Log("[wei]获取订单数量失败,gridCount=0");
            return null;
        }
         var orderList = m_orderItemIdLottery.Lottery(gridCount);
        return orderList;
    }

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
        if (!DICT_BUSINESSMAN.Para.TryGetValue(m_businessmanId, out m_DATA))
        {
            Debugger.LogError("[wei]初始化商人失败,不存在商人id:{0}", m_businessmanId);
            return;
        }
        // The table row overrides the saved level.
        m_level = m_DATA.LEVEL;
        m_orderItemIdLottery.RemoveUnusefulItem();
        CheckNewOrderItem();
    }

    /// <summary>
    /// Rebuilds the lottery from scratch: each unlocked production id starts with 1/N for all three
    /// weights, and ids listed in MATERIALS_ID add the MATERIALS_UP_PERCENT at the same index to
    /// the second and third. E.g. with 4 products and an up percent of 0.1, a material gets 0.25,
    /// 0.35, 0.35 and is flagged.
    /// </summary>
    public void CheckNewOrderItem()
    {
        /*得到目前建筑产商品
        * 得到商人需求产品
        * 得到商人需求产品百分比
        */
        var sb = new StringBuilder(string.Format("[wei]初始化商人:{0},{1}\n", m_DATA.ID, m_DATA.NAME));
        var orderItems = Singleton<GameSaver>.Instance.Recoder.m_char.m_unlockBuildingProductionIds;
        orderItems.ForEach(x => sb.AppendFormat("已解锁产品id:{0}\n", x));
        var mins = m_DATA.MATERIALS_ID.ToList();
        mins.ForEach(x =>
        {
            sb.AppendFormat("提升几率的产品id:{0}\n", x);
        });
        // Cleared so repeated calls do not duplicate items.
        m_orderItemIdLottery.m_items.Clear();
        float baseValue = 1f / orderItems.Count;
        foreach (var orderItem in orderItems)
        {
            bool have = false;
            float baseMonepoly = baseValue, baseCout = baseValue, basePropety = baseValue;
            if (mins.Contains(orderItem))
            {
                have = true;
                for (int i = 0; i < m_DATA.MATERIALS_ID.Length; i++)
                {
                    if (m_DATA.MATERIALS_ID[i] == orderItem)
                    {
                        baseCout += m_DATA.MATERIALS_UP_PERCENT[i];
                        basePropety = baseCout;
                        break;
                    }
                }
            }
            var oItem = new OrderLotteryItem(orderItem, baseMonepoly, baseCout, basePropety, have);
            m_orderItemIdLottery.AddItem(oItem);
            sb.AppendFormat("{0}\n", oItem);
        }
        Debugger.Log(sb.ToString());
    }

    /// <summary>
    /// Picks up any change to the character's unlocked production list.
    /// </summary>
    public void OnCharUpgrade()
    {
        CheckNewOrderItem();
    }
}
