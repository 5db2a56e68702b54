/*
 * Holds the saved merchant-order state: the order list, an id counter, and daily and skill
 * counters, plus per-session values recomputed from the character's level data. CreateNewOrderData
 * builds an order from a merchant's item list by rolling big-order state, quantities and prices,
 * then appends it. CompleteOrder checks the bag, removes the needed items, marks the order
 * complete and returns a coin reward. RefreshCanCompleteOrderCount pushes bag count changes into
 * each order so its can-complete flag stays current. Open skill buildings set a cap on orders that
 * RefreshSkillOrder marks as skill orders with a raised payout until EndSkill clears the flags.
 */
using System.Collections.Generic;
using UnityEngine;
using GAME;

/// <summary>
/// 商人订单数据(存档)
/// </summary>
[System.Serializable]
public class ObjBusinessmanOrder : ISaveData
{
    /// <summary>
    /// Not saved; UpdateOrderGridCount recomputes these on entering the game and on character
    /// upgrade. The grid count is 3 when the third-order percent is positive, else 2 when the
    /// second is, else 1.
    /// </summary>
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public int m_orderGridCount;
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public float m_order1Percent;
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public float m_order2Percent;
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public float m_order3Percent;
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public int m_meanTimeBusinessmanOrderCount;

    /// <summary>
    /// Incremented once per successful CompleteOrder.
    /// </summary>
    public int m_completeOrderCount;

    /// <summary>
    /// Big orders created today; reset by OnMorrowEnterGame and compared with server constant 15003
    /// in CreateNewOrderData.
    /// </summary>
    public int m_todayBigOrderCount;

    /// <summary>
    /// Number of orders currently flagged as skill orders, recounted by UpdateSkillOrderCount; the
    /// max and price-up values are sums over open skill buildings.
    /// </summary>
    public int m_skillOrderCount;
    public int m_maxSkillOrderCount;
    public double m_skillOrderPriceUp;

    /// <summary>
    /// Each new order takes the current value and then increments it, so a fresh save starts at
    /// 1001 and ids are not handed out twice.
    /// </summary>
    public int m_orderIdCounter = 1001;
    public List<ObjOrderData> m_orderDatas = new List<ObjOrderData>();
    /// <summary>
    /// Not saved; count of orders whose can-complete flag was set at the last refresh.
    /// </summary>
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public int m_canCompleteOrderCount;

    public int OrderCount { get { return m_orderDatas.Count; } }

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
        m_todayBigOrderCount = 0;
    }

    /// <summary>
    /// Grid count and skill cap are set first; orders held by no grid slot or listed by no merchant
    /// are then dropped, so the can-complete count covers only the remaining orders.
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        UpdateOrderGridCount();
        UpdateMaxSkillOrderCount();
        RemoveUnUsefulOrder();
        RefreshCanCompleteOrderCount();
        var str = new System.Text.StringBuilder(string.Format("[wei]初始化订单数据:单个订单最大需求道具种类:{0},概率:{1},{2},{3}\n", m_orderGridCount, m_order1Percent, m_order2Percent, m_order3Percent));
        str.AppendFormat("当前可完成订单的数量:{0}", m_canCompleteOrderCount);
        Debugger.Log(str.ToString());
    }

    public void OnCharUpgrade()
    {
        UpdateOrderGridCount();
    }

    private void UpdateOrderGridCount()
    {
        if (Singleton<GameSaver>.Instance.Recoder.m_char.m_DATA.ORDER3_PERCENT > 0)
            m_orderGridCount = 3;
        else if (Singleton<GameSaver>.Instance.Recoder.m_char.m_DATA.ORDER2_PERCENT > 0)
            m_orderGridCount = 2;
        else
            m_orderGridCount = 1;

        m_order1Percent = Singleton<GameSaver>.Instance.Recoder.m_char.m_DATA.ORDER1_PERCENT;
        m_order2Percent = Singleton<GameSaver>.Instance.Recoder.m_char.m_DATA.ORDER2_PERCENT;
        m_order3Percent = Singleton<GameSaver>.Instance.Recoder.m_char.m_DATA.ORDER3_PERCENT;
        m_meanTimeBusinessmanOrderCount = DICT_SERVER_CONSTANT.Para[19001].VALUE1;
    }

    /// <summary>
    /// 完成订单
    /// </summary>
    /// <param name="orderId"></param>
    public CompleteOrderRes CompleteOrder(int orderId)
    {
        // The result is built before any check so every early return reports failure together with
        // the looked-up order, which is null for an unknown id.
        ObjOrderData order = m_orderDatas.Find(x => x.m_orderId == orderId);
        CompleteOrderRes res = new CompleteOrderRes(orderId, order);
        if (order == null || order.m_isComplete || !order.m_canComplete)
            return res;

        //道具判断
        foreach (var needItem in order.m_needItems)
        {
            if (!Singleton<GameSaver>.Instance.Recoder.m_bag.Contains(needItem))
                return res;
        }

        //道具移除
        foreach (var needItem in order.m_needItems)
        {
            if (!Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(needItem.m_itemId, needItem.m_needItemCount))
                return res;
        }

        //完成订单
        if (!order.CompleteOrder())
            return res;

        //完成订单成功,给予奖励
        res.m_completeOrderRes = true;
        // The amount comes from GetEarnAmount, which returns the skill payout while the order is
        // flagged as a skill order.
        res.m_reward = new ItemData(220001, order.GetEarnAmount());

        m_completeOrderCount++;
        return res;
    }

    /// <summary>
    /// 创建新的订单
    /// </summary>
    /// <param name="businessman"></param>
    /// <returns></returns>
    public ObjOrderData CreateNewOrderData(ObjBusinessmanData businessman, bool diamondRefresh)
    {
        // Returns null and adds nothing when the merchant is null, its id is not in the merchant
        // table, or it offers no items.
        if (businessman == null)
            return null;
        BUSINESSMAN_DATA data = null;
        if (!DICT_BUSINESSMAN.Para.TryGetValue(businessman.m_businessmanId, out data))
            return null;
        EOrderState state = EOrderState.Normal;

        //是否为大订单
        if (!Singleton<GameSaver>.Instance.Recoder.m_teacher.IsTeaching && m_todayBigOrderCount < DICT_SERVER_CONSTANT.Para[15003].VALUE1)
        {
            float random = UnityEngine.Random.Range(0f, 1f);
            float min = 1f - data.BIG_ORDER_PERCENT;
            if (random < min)
            {
                state = EOrderState.Normal;
            }
            else
            {
                state = EOrderState.BigOrder;
                m_todayBigOrderCount++;
            }
        }


        List<int> orderItem = businessman.GetOrderItem();
        if (orderItem == null || orderItem.Count == 0)
            return null;


        // The reputation multiplier stays 0 when the reputation level is not in the table, which
        // makes every market price 0 before the clamp to 1.
        float detaMulitple = 0f;
        REPUTATION_DATA repData = null;
        if (DICT_REPUTATION.Para.TryGetValue(Singleton<GameSaver>.Instance.Recoder.m_char.Reputation, out repData))
        {
            detaMulitple = repData.ORDER_PRICE;
        }

        List<ObjOrderNeedItem> needs = new List<ObjOrderNeedItem>();
        foreach (var item in orderItem)
        {
            // Quantity is the helper's base count scaled by 1 plus a random percent, with a flat
            // bonus added for big orders; a base count of 40 with percent 0.25 rounds to 50.
            float baseCountPercent = UnityEngine.Random.Range(data.BASE_COUNT_PRCENT[0], data.BASE_COUNT_PRCENT[1]);
            if (state == EOrderState.BigOrder)
            {
                baseCountPercent += data.BIG_ORDER_MATERIAL_COUNT;
            }
            int exitBuildingCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_buildCountRecoder.OrderGetBuildingCount(item);
            double ownCount = Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(item);
            double count = TT2Helper.OrderGetItemCount(item, exitBuildingCount, ownCount);
            count = System.Math.Round(count * (1f + baseCountPercent));
            double basePrice = 0;
            float upPricePercent = 0, downPricePercent = 0;
            ITEMS_DATA itemData = null;
            // For an item missing from the item table, basePrice stays 0 and both prices end up
            // clamped to 1.
            if (DICT_ITEMS.Para.TryGetValue(item, out itemData))
            {
                basePrice = TT2Helper.ItemCardBusinessmanSellPrice(item);
                upPricePercent = UnityEngine.Random.Range(data.PRICE_PRCENT[0], data.PRICE_PRCENT[1]);
                upPricePercent += UnityEngine.Random.Range(data.BASE_PRCENT[0], data.BASE_PRCENT[1]);
                downPricePercent = UnityEngine.Random.Range(data.PRICE_PRCENT[0], data.PRICE_PRCENT[1]);
                if (state == EOrderState.BigOrder)
                {
                    upPricePercent += UnityEngine.Random.Range(data.UPGENCY_ORDER_PRICE[0], data.UPGENCY_ORDER_PRICE[1]);
                }
                for (int i = 0; i < data.MATERIALS_UP_PRICE.Length; i++)
                {
                    // MATERIALS_UP_PRICE[i] is the price-up percent of the material MATERIALS_ID[i], and is
                    // added to both percents.
                    if (item == data.MATERIALS_ID[i])
                    {
                        upPricePercent += data.MATERIALS_UP_PRICE[i];
                        downPricePercent += data.MATERIALS_UP_PRICE[i];
                    }
                }
            }
            // Market price uses the reputation multiplier and the up percent, the base price only
            // the down percent. With basePrice 10, multiplier 1.5, up 0.25 and down 0.5:
            // ceil(18.75) = 19 and floor(15) = 15, so PriceState reports Up.
            double marketPrice = System.Math.Ceiling(basePrice * detaMulitple * (1f + upPricePercent));
            if (marketPrice < 1) marketPrice = 1;
            double needBasePrice = System.Math.Floor(basePrice * (1f + downPricePercent));
            if (needBasePrice < 1) needBasePrice = 1;

            // The enough flag reflects the bag at creation time; later bag changes reach it only
            // through RefreshCanCompleteOrderCount.
            ObjOrderNeedItem obj = new ObjOrderNeedItem(item, count, marketPrice, needBasePrice) { m_isEnough = ownCount >= count };
            needs.Add(obj);
        }
        if (needs.Count <= 0)
            return null;
        // Payout is the sum of unit market price times quantity, e.g. 19×50 plus 5×10 gives 1000;
        // a diamond refresh then scales it by server constant 17005.
        double earnAmount = 0;
        foreach (var item in needs)
        {
            earnAmount += (item.m_singlePrice * item.m_needItemCount);
        }
        if (diamondRefresh)
            earnAmount *= DICT_SERVER_CONSTANT.Para[17005].VALUE2;
        // The refresh time stamp, the current time stamp plus server constant 15004, is set on
        // normal orders as well as big ones.
        var order = new ObjOrderData
        {
            m_orderId = m_orderIdCounter++,
            m_businessmanSeriesId = businessman.m_seriesId,
            m_orderState = state,
            m_earnAmount = earnAmount,
            m_needItems = needs,
            m_bigOrderRefreshTimeStamp = TimeHelper.GetTimeStamp() + DICT_SERVER_CONSTANT.Para[15004].VALUE1,
        };
        // The order is only stored here; it is not placed in a grid slot, and RemoveUnUsefulOrder
        // drops it on the next game entry if no slot or merchant holds its id.
        m_orderDatas.Add(order);
        return order;
    }

    public bool IsBigOrder(int v)
    {
        var order = m_orderDatas.Find(x => x.m_orderId == v);
        return order != null && order.m_orderState == EOrderState.BigOrder;
    }

    public bool OrderIsUseful(int orderId)
    {
        var order = m_orderDatas.Find(x => x.m_orderId == orderId);
        return order != null && order.OrderIsUseful;
    }

    /// <summary>
    /// 指定订单Id移除订单
    /// </summary>
    /// <param name="orderId"></param>
    public void RemoveOrderById(int orderId)
    {
        var orderData = m_orderDatas.Find(x => x.m_orderId == orderId);
        if (orderData != null)
        {
            m_orderDatas.Remove(orderData);
            // Keeps the can-complete and skill counts in step with the shortened list.
            RefreshCanCompleteOrderCount();
        }
    }

    /// <summary>
    /// 移除所有订单(谨慎使用)
    /// </summary>
    public void RemoveAllOrder()
    {
        m_orderDatas.Clear();
        RefreshCanCompleteOrderCount();
    }

    /// <summary>
    /// 移除已完成订单
    /// </summary>
    public void RemoveCompleteOrder()
    {
        // Unlike the other removals, this one does not refresh the can-complete or skill counts.
        m_orderDatas.RemoveAll(x => x == null || x.m_isComplete);
    }

    /// <summary>
    /// 移除废订单
    /// </summary>
    public void RemoveUnUsefulOrder()
    {
        // An order is removed when no grid slot holds its id or when no merchant lists it among
        // its order ids.
        int removeCount = m_orderDatas.RemoveAll(x => !Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_grid.ContainsOrder(x.m_orderId) 
        || !Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_businessmanDatas.Exists(y=>y.m_orderIds.Contains(x.m_orderId)));
        UpdateSkillOrderCount();
        Debugger.Log("[wei]移除了没有在订单格子上的订单:{0}个",removeCount);
    }

    public bool ContainsOrder(int id)
    {
        return m_orderDatas.Exists(x => x.m_orderId == id);
    }

    /// <summary>
    /// 移除所有订单(除了大订单)
    /// </summary>
    public List<int> RemoveAllOrderWithBigOrder()
    {
        List<int> removeOrders = new List<int>();
        // Walks backwards because RemoveOrderById removes from this list during the loop; each
        // removal also reruns the can-complete refresh.
        for (int i = m_orderDatas.Count - 1; i >= 0; i--)
        {
            if (m_orderDatas[i].m_orderState != EOrderState.BigOrder)
            {
                TT2Helper.AddItem(removeOrders, m_orderDatas[i].m_orderId);
                RemoveOrderById(m_orderDatas[i].m_orderId);
            }
        }
        UpdateSkillOrderCount();
        return removeOrders;
    }

    public bool ItemIsInOrder(int itemid)
    {
        foreach (var item in m_orderDatas)
        {
            if (item.m_needItems.Exists(x => x.m_itemId == itemid))
                return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新可完成订单数量
    /// </summary>
    public void RefreshCanCompleteOrderCount(int itemId = 0, double count = 0)
    {
        int n = 0;
        foreach (var item in m_orderDatas)
        {
            item.UpdateItemCount(itemId, count);
            if (item.m_canComplete)
                n++;
        }
        m_canCompleteOrderCount = n;
        UpdateSkillOrderCount();
    }

    public ObjOrderData GetOrder(int m_orderId)
    {
        return m_orderDatas.Find(x => x.m_orderId == m_orderId);
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    public void UseSkill()
    {
        // The cap is recomputed from skill buildings open right now; with none open no order is
        // flagged.
        UpdateMaxSkillOrderCount();
        if (m_maxSkillOrderCount <= 0)
            return;
        //随机技能订单
        RefreshSkillOrder();
    }

    /// <summary>
    /// 结束技能(技能结束调用)
    /// </summary>
    public void EndSkill()
    {
        // Clears each order's skill flag, so GetEarnAmount falls back to the normal payout even
        // though the stored skill payout is kept.
        m_maxSkillOrderCount = 0;
        m_skillOrderPriceUp = 0;
        if (m_orderDatas == null || m_orderDatas.Count == 0)
            return;
        foreach (var item in m_orderDatas)
        {
            item.SkillFinish();
        }
    }

    /// <summary>
    /// Sums BUSINESSMAN_COUNT and ORDER_PRICE_UP over skill buildings in the SkillOpening state
    /// whose building id and skill id both resolve in the tables.
    /// </summary>
    private void UpdateMaxSkillOrderCount()
    {
        m_maxSkillOrderCount = 0;
        m_skillOrderPriceUp = 0;
        foreach (var item in Singleton<GameSaver>.Instance.Recoder.m_map.m_buildingDatas)
        {
            if (item.BuildingType == EBuildingType.Skill)
            {
                var building = item as ObjBuilding_Skill;
                BUILDING_SKILL_DATA buildData = null;
                SKILL_DATA skillData = null;
                if (building.m_state == ESkillBuildingState.SkillOpening && DICT_BUILDING_SKILL.Para.TryGetValue(building.m_buildingId, out buildData) && DICT_SKILL.Para.TryGetValue(buildData.SKILL_ID, out skillData))
                {
                    m_maxSkillOrderCount += skillData.BUSINESSMAN_COUNT;
                    m_skillOrderPriceUp += skillData.ORDER_PRICE_UP;
                }
            }
        }
    }

    /// <summary>
    /// 刷新技能订单
    /// </summary>
    public List<ObjOrderData> RefreshSkillOrder()
    {
        // Returns null when there are no orders or no incomplete, non-skill candidates.
        if (m_orderDatas == null || m_orderDatas.Count == 0)
            return null;
        var orders = m_orderDatas.FindAll(x => !x.m_isComplete && !x.m_isSkill);
        if (orders.Count == 0)
            return null;
        UpdateSkillOrderCount();
        List<ObjOrderData> results = new List<ObjOrderData>();
        // Picks are random with replacement, so the same order can be drawn twice and up to Count
        // draws are made; the loop stops as soon as the skill count reaches the cap. With cap 2
        // and three candidates, at most two orders are flagged, possibly fewer if draws repeat.
        for (int i = 0; i < orders.Count; i++)
        {
            ObjOrderData order = orders[UnityEngine.Random.Range(0, orders.Count)];
            if (this.m_skillOrderCount >= this.m_maxSkillOrderCount)
                break;
            order.UseSkill(true, this.m_skillOrderPriceUp);
            results.Add(order);
            UpdateSkillOrderCount();
        }
        return results;
    }

    private void UpdateSkillOrderCount()
    {
        m_skillOrderCount = m_orderDatas.FindAll(x => x.m_isSkill).Count;
    }
}

[System.Serializable]
public class ObjOrderData
{
    public int m_businessmanSeriesId;
    public int m_orderId;
    /// <summary>
    /// 订单状态
    /// </summary>
    public EOrderState m_orderState;
    /// <summary>
    /// 是否是技能订单
    /// </summary>
    public bool m_isSkill;
    /// <summary>
    /// 总收益金币
    /// </summary>
    public double m_earnAmount;
    /// <summary>
    /// 技能收益
    /// </summary>
    public double m_skillEarnAmount;
    public List<ObjOrderNeedItem> m_needItems = new List<ObjOrderNeedItem>();

    /// <summary>
    /// 大订单刷新时间
    /// </summary>
    public int m_bigOrderRefreshTimeStamp;
    public bool m_alreadyRefresh;
    /// <summary>
    /// 订单是否已完成
    /// </summary>
    public bool m_isComplete;
    /// <summary>
    /// 是否有道具能完成
    /// </summary>
    public bool m_canComplete;
    public bool OrderIsUseful
    {
        get { return !m_isComplete; }
    }

    public void UseSkill(bool isSkill, double upPercent)
    {
        m_isSkill = isSkill;
        // The skill payout is the normal payout times upPercent, not times one plus it: payout
        // 1000 with upPercent 2 gives 2000.
        m_skillEarnAmount = m_earnAmount * upPercent;
        Debugger.Log("[wei]订单使用技能,{0}->{1}", m_earnAmount, m_skillEarnAmount);
    }

    public void SkillFinish()
    {
        if (m_isSkill)
        {
            m_isSkill = false;
            Debugger.Log("[wei]技能结束");
        }
    }

    public double GetEarnAmount()
    {
        if (m_isSkill)
            return m_skillEarnAmount;
        return m_earnAmount;
    }

    /// <summary>
    /// Returns true only on the first call, which is how CompleteOrder rejects an order completed
    /// twice.
    /// </summary>
    public bool CompleteOrder()
    {
        if (!m_isComplete)
        {
            m_isComplete = true;
            return true;
        }
        return false;
    }

    public bool ContainItemId(int id)
    {
        return m_needItems.Exists(x => x.m_itemId == id);
    }

    /// <summary>
    /// 刷新道具数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void UpdateItemCount(int id, double count)
    {
        // Completed orders never count as completable.
        if (m_isComplete)
        {
            m_canComplete = false;
            return;
        }
        // Only the first need entry with a matching id is updated.
        foreach (var item in m_needItems)
        {
            if (item.m_itemId == id)
            {
                item.UpdateItemCount(id, count);
                break;
            }
        }
        //执行判断
        m_canComplete = true;
        foreach (var item in m_needItems)
        {
            m_canComplete &= item.m_isEnough;
            if (!m_canComplete)
                break;
        }
    }
}

[System.Serializable]
public class ObjOrderNeedItem
{
    public int m_itemId;
    public double m_needItemCount;

    public double m_singlePrice;
    public double m_baseSinglePrice;
    /// <summary>
    /// 数量足以提供订单
    /// </summary>
    public bool m_isEnough;

    /// <summary>
    /// 价格状态
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public EOrderPriceState PriceState
    {
        get
        {
            // Compares the market price with the base price; equal prices give Normal.
            if (m_singlePrice == m_baseSinglePrice)
                return EOrderPriceState.Normal;
            if (m_singlePrice < m_baseSinglePrice)
                return EOrderPriceState.Down;
            return EOrderPriceState.Up;
        }
    }

    public ObjOrderNeedItem() { }

    public ObjOrderNeedItem(int itemId, double itemCount, double singlePrice, double baseSinglePrice)
    {
        m_itemId = itemId;
        m_needItemCount = itemCount;
        m_singlePrice = singlePrice;
        m_baseSinglePrice = baseSinglePrice;
    }

    /// <summary>
    /// 刷新道具数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void UpdateItemCount(int id, double count)
    {
        if (id == m_itemId)
        {
            // The count is the total held, compared against the full quantity needed.
            m_isEnough = (count) >= m_needItemCount;
        }
    }
}

/// <summary>
/// Result of CompleteOrder; the reward is set only on success.
/// </summary>
public class CompleteOrderRes
{
    public int m_orderId;
    public ObjOrderData m_orderData;
    public bool m_completeOrderRes;
    public ItemData m_reward;

    public CompleteOrderRes() { }
    public CompleteOrderRes(int orderId, ObjOrderData orderData, bool res = false)
    {
        this.m_orderId = orderId;
        this.m_orderData = orderData;
        this.m_completeOrderRes = res;
    }

    public void Reset()
    {
        m_orderId = 0;
        m_orderData = null;
        m_completeOrderRes = false;
    }

}
