/*
 * Runs a weighted random draw over saved items. Each draw rebuilds cumulative weights and picks
 * the first item whose running total reaches a random value between 0 and the total. A special
 * item drops to its minimum probability once drawn, and CompleteOrder raises special items that no
 * current order needs back to their maximum.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 订单抽奖类
/// </summary>
[System.Serializable]
public class OrderLottery
{
    public List<OrderLotteryItem> m_items = new List<OrderLotteryItem>();

    [System.Xml.Serialization.XmlIgnore]
    public int Count { get { if (m_items != null) return m_items.Count; return 0; } }

    public OrderLottery() { }

    public void AddItem(OrderLotteryItem item)
    {
        if (item != null && !m_items.Exists(x => x.m_id == item.m_id))
            m_items.Add(item);
    }

    /// <summary>
    /// Returns null for a count of 0 or less. With probabilities 2, 3 and 5 the running totals are
    /// 2, 5 and 10, and a roll of 4 picks the second item. A special item's lowered weight already
    /// applies to later draws in the same call.
    /// </summary>
    public List<int> Lottery(int count)
    {
        if (count <= 0)
            return null;
        List<int> ret = new List<int>();
        for (int i = 0; i < count; i++)
        {
            float maxPercent = 0;
            foreach (var item in m_items)
            {
                maxPercent += item.m_curProbability;
                item.m_tempProbability = maxPercent;
            }

            // When every weight is 0 the roll is 0, and the first item matches because 0 <= 0.
            float percent = UnityEngine.Random.Range(0f, maxPercent);
            int id = 0;
            foreach (var item in m_items)
            {
                if (percent <= item.m_tempProbability)
                {
                    if (item.m_isSpecial)//如果是特殊数据,完成以后设置回最小概率
                        item.m_curProbability = item.m_minProbability;
                    id = item.m_id;
                    TT2Helper.AddItem(ret, id);
                    break;
                }
            }
        }
        return ret;
    }

    public bool ContainsId(int id)
    {
        return m_items.Exists(x => x.m_id == id);
    }

    public void CompleteOrder()
    {
        foreach (var item in m_items)
        {
            // Only special items not needed by any current order and not already at their maximum
            // are changed.
            if (item.m_isSpecial && !Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.ItemIsInOrder(item.m_id) && item.m_curProbability != item.m_maxProbability)
            {
                item.m_curProbability = item.m_maxProbability;
            }
        }
    }

    public StringBuilder PrintLog()
    {
        StringBuilder sb = new StringBuilder(string.Format("[wei]抽奖类信息,个数:{0}\n", m_items.Count));
        foreach (var item in m_items)
        {
            sb.AppendFormat("{0}\n", item);
        }
        return sb;
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift unvisited entries; items whose id is no longer in
    /// the item table are dropped.
    /// </summary>
    public void RemoveUnusefulItem()
    {
        for (int i = m_items.Count - 1; i >= 0; i--)
        {
            if (!DICT_ITEMS.Para.ContainsKey(m_items[i].m_id))
            {
                m_items.RemoveAt(i);
            }
        }
    }
}

[System.Serializable]
public class OrderLotteryItem
{
    public int m_id;
    public float m_curProbability;
    public float m_minProbability;
    public float m_maxProbability;
    public bool m_isSpecial;

    /// <summary>
    /// Scratch running total set during each draw; not saved.
    /// </summary>
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public float m_tempProbability;

    public OrderLotteryItem() { }

    public OrderLotteryItem(int id, float minProbability, float maxProbability, float curProbability, bool isSpecial)
    {
        m_id = id;
        m_curProbability = curProbability;
        m_minProbability = minProbability;
        m_maxProbability = maxProbability;
        m_isSpecial = isSpecial;
    }

    public override string ToString()
    {
        return string.Format("id:{0},当前概率:{1},最低概率:{2},最高概率:{3},特殊:{4}", m_id, m_curProbability, m_minProbability, m_maxProbability, m_isSpecial);
    }
}
