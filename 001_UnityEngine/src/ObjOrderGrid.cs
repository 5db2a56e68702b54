/*
 * Keeps the saved list of order slots, each holding at most one order id, with 0 meaning empty.
 * RefreshGrid sizes the list to the largest ORDER_COUNT in the level table, unlocks the first
 * slots up to the current level's ORDER_COUNT, and locks and empties the rest. Other methods place
 * an order in the first free unlocked slot, clear slots by order id, and let the order store check
 * which order ids sit in a slot.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 订单格子数据(存档)
/// </summary>
[System.Serializable]
public class ObjOrderGrid : ISaveData
{
    /// <summary>
    /// Slot ids come from a pre-increment, so the first slot created gets id 1.
    /// </summary>
    public int m_gridIdCounter;
    public List<ObjOrderGridData> m_gridDatas = new List<ObjOrderGridData>();
    /// <summary>
    /// Not saved: current level's slot count, the largest across all levels, and how many slots the
    /// last refresh unlocked.
    /// </summary>
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public int m_openGridCount;
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public int m_maxGridCount;
    [System.NonSerialized]
    [System.Xml.Serialization.XmlIgnore]
    public int m_curOpenGridCount;

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
        RefreshGrid();
        Debugger.Log("[wei]初始化订单格子,当前格子数量:{0},最大格子数量:{1},已解锁格子数量:{2}", m_openGridCount, m_maxGridCount, m_curOpenGridCount);
    }

    public bool CanSetOrder()
    {
        foreach (var item in m_gridDatas)
        {
            if (item.CanSetOrder)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 设置订单到格子Id
    /// </summary>
    /// <param name="orderId"></param>
    public void SetOrder(int orderId)
    {
        // Fills only the first free unlocked slot; when none is free the id is not placed
        // anywhere.
        foreach (var item in m_gridDatas)
        {
            if (item.CanSetOrder)
            {
                item.SetOrder(orderId);
                break;
            }
        }
    }

    public void RemoveOrder(int gridId)
    {
        // The argument is compared with each slot's order id, so the slot holding that order is
        // emptied.
        var grid = m_gridDatas.Find(x => x.ContainsOrder(gridId));
        if (grid != null)
            grid.RemoveOrder();
    }

    public void RemoveUnusefulOrder()
    {
        foreach (var item in m_gridDatas)
        {
            // Clears unlocked slots whose order is missing or already complete; an empty slot
            // looks up id 0, and RemoveOrder on it does nothing.
            if (item.IsUseful && !Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.OrderIsUseful(item.m_orderId))
            {
                item.RemoveOrder();
            }
        }
    }

    public bool ContainsOrder(int orderId)
    {
        return m_gridDatas.Exists(x => x.m_orderId == orderId);
    }

    /// <summary>
    /// 根据格子id获取格子
    /// </summary>
    public ObjOrderGridData GetGrid(int gridId)
    {
        return m_gridDatas.Find(x => x.m_gridId == gridId);
    }

    /// <summary>
    /// 通过订单Id获取格子
    /// </summary>
    /// <param name="orderId"></param>
    /// <returns></returns>
    public ObjOrderGridData GetGridByOrderId(int orderId)
    {
        return m_gridDatas.Find(x => x.m_orderId == orderId);
    }

    /// <summary>
    /// 刷新格子,返回新增的格子(新增的格子检查是否能放订单)
    /// </summary>
    /// <returns></returns>
    public List<ObjOrderGridData> RefreshGrid()
    {
        m_openGridCount = Singleton<GameSaver>.Instance.Recoder.m_char.m_DATA.ORDER_COUNT;
        m_maxGridCount = 0;
        foreach (var item in DICT_CHAR_LEVEL.Para)
        {
            if (item.Value.ORDER_COUNT > m_maxGridCount)
                m_maxGridCount = item.Value.ORDER_COUNT;
        }
        List<ObjOrderGridData> ret = new List<ObjOrderGridData>();
        m_curOpenGridCount = 0;
        // With a maximum of 5 and a current count of 3, slots 0 to 2 are unlocked and 3 to 4 are
        // locked and emptied; after an upgrade to 4, slot 3's Unlock returns true and it is
        // returned as new.
        for (int i = 0; i < m_maxGridCount; i++)
        {
            ObjOrderGridData grid = null;
            if (m_gridDatas.Count > i)
            {
                grid = m_gridDatas[i];
            }
            else
            {
                // Slots created here start locked through the field initializer and are unlocked
                // below only if in range.
                grid = new ObjOrderGridData() { m_gridId = ++m_gridIdCounter };
                m_gridDatas.Add(grid);
            }
            if (i < m_openGridCount)
            {
                m_curOpenGridCount++;
                if (grid.Unlock())//属于新增
                {
                    ret.Add(grid);
                }
            }
            else
            {
                grid.m_isLock = true;
                grid.RemoveOrder();
            }
        }
        return ret;
    }
}

[System.Serializable]
public class ObjOrderGridData
{
    public int m_gridId;
    public int m_orderId;
    /// <summary>
    /// 是否有用(是否解锁)
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool IsUseful { get { return !m_isLock; } }
    /// <summary>
    /// 是否能设置订单(有用并且没有订单)
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool CanSetOrder { get { return IsUseful && m_orderId == 0; } }
    /// <summary>
    /// 是否格子未解锁,默认为未解锁
    /// </summary>
    public bool m_isLock = true;


    /// <summary>
    /// 解锁格子
    /// </summary>
    public bool Unlock()
    {
        if (m_isLock)
        {
            m_isLock = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置订单Id(不会覆盖之前的订单id)
    /// </summary>
    /// <param name="orderId"></param>
    public void SetOrder(int orderId)
    {
        if (m_orderId == 0)
            m_orderId = orderId;
    }

    /// <summary>
    /// 清除订单
    /// </summary>
    public void RemoveOrder()
    {
        // Clearing sets the id back to 0, which is the value CanSetOrder treats as empty.
        if (m_orderId != 0)
            m_orderId = 0;
    }

    /// <summary>
    /// 是否包含订单Id
    /// </summary>
    /// <param name="orderId"></param>
    /// <returns></returns>
    public bool ContainsOrder(int orderId)
    {
        return m_orderId == orderId;
    }

    /// <summary>
    /// Empties the slot unless its order is a big order; an empty slot looks up id 0, which matches
    /// no order.
    /// </summary>
    public void RemoveAllOrderWithBigOrder()
    {
        if (!Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.IsBigOrder(m_orderId))
        {
            RemoveOrder();
        }
    }
}
