/*
 * Draws a weighted random item from a list of id and weight pairs. Lotte builds running totals,
 * picks a number between zero and their sum, and returns the first entry whose total covers it.
 * ChangePercent moves weight onto one id by taking an equal share from each other item.
 */
using System.Collections.Generic;
using UnityEngine;

public class Lottery
{
    public List<LotteryItem> m_lotteryItems;

    public Lottery() { m_lotteryItems = new List<LotteryItem>(); }

    public Lottery(List<LotteryItem> item)
    {
        m_lotteryItems = item;
    }

    public void AddItem(LotteryItem item)
    {
        // An item whose id is already present is ignored.
        if (!m_lotteryItems.Exists(x => x.m_id == item.m_id))
        {
            m_lotteryItems.Add(item);
        }
    }

    /// <summary>
    /// 抽取一个道具，如果返回值为null，说明什么都没抽中
    /// </summary>
    /// <returns></returns>
    public LotteryItem Lotte()
    {
        if (m_lotteryItems == null || m_lotteryItems.Count == 0)
        {
            return null;
        }

        float totalPercent = 0;

        // The returned item is a new LotteryItem whose m_percent is the running total, not the
        // item's own weight. For example, weights 0.2, 0.5 and 0.3 give totals 0.2, 0.7 and 1.0,
        // so a goal of 0.65 returns the second id with m_percent 0.7.
        List<LotteryItem> temp = new List<LotteryItem>();
        for (int i = 0; i < m_lotteryItems.Count; ++i)
        {
            if (i > 0)
            {
                totalPercent = temp[i - 1].m_percent;
            }
            temp.Add(new LotteryItem(m_lotteryItems[i].m_id, totalPercent += m_lotteryItems[i].m_percent));
        }

        float goal = Random.Range(0f, totalPercent);
        foreach (var item in temp)
        {
            if (goal <= item.m_percent)
            {
                return item;
            }
        }

        return null;
    }

    public void ChangePercent(int id, float extraPercent)
    {
        LotteryItem tItem = m_lotteryItems.Find(x => x.m_id == id);
        if (tItem != null)
        {
            float total = 0f;
            if (m_lotteryItems.Count > 1)
            {
                // For example, with 4 items and extraPercent 0.3, each other item loses 0.1,
                // clamped to between 0.01 and 1. The target then gets 1 minus the others' sum, so
                // the weights add to 1 even if they did not before; a single item becomes 1.
                float extra = extraPercent / (m_lotteryItems.Count - 1);
                foreach (var item in m_lotteryItems)
                {
                    if (item.m_id != id)
                    {
                        item.m_percent = Mathf.Clamp(item.m_percent - extra, 0.01f, 1f);
                        total += item.m_percent;
                    }
                }
            }
            tItem.m_percent = 1f - total;
        }
    }

    public float GetPercent(int id)
    {
        LotteryItem item = m_lotteryItems.Find(x => x.m_id == id);
        if (item != null) return item.m_percent;
        return 0f;
    }
}

public class LotteryItem
{
    public float m_percent;
    public int m_id;

    public LotteryItem() { }
    public LotteryItem(int id, float percent)
    {
        m_id = id;
        m_percent = percent;
    }

    public override string ToString()
    {
        return string.Format("id:{0},概率:{1}", m_id, m_percent);
    }
}
