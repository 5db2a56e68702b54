using System;
using System.Collections.Generic;

/// <summary>
/// 卡片管理器
/// </summary>
[Serializable]
public class ObjItemCardMgr : ISaveData
{
    public List<ObjItemCard> m_itemCards = new List<ObjItemCard>();

    #region ISaveData
    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    /// <summary>
    /// 创建并添加天天好作业的卡牌数据
    /// </summary>
    /// <param name="offlineSeconds"></param>
    public void OnEnterGame(int offlineSeconds)
    {
        // On every game entry, a kind the player holds no card of gets its first level-1 card; a
        // kind already held keeps its saved card.
        foreach (var item in TT2Helper.ItemCardDatas)
        {
            if (GetItemCardByKindId(item.m_itemCardKindId) != null)
                continue;
            foreach (var id in item.m_itemCardIds)
            {
                int level = TT2Helper.ItemCardGetLevel(id);
                if (level == 1)
                {
                    m_itemCards.Add(new ObjItemCard()
                    {
                        m_itemId = item.m_itemId,
                        m_itemCardKindId = item.m_itemCardKindId,
                        m_cardId = id,
                    });
                    break;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 增加卡牌的经验
    /// </summary>
    public void AddExp(int itemId, double count)
    {
        // Each card itself ignores items that do not match its upgrade item.
        foreach (var item in m_itemCards)
        {
            item.AddExp(itemId, count);
        }
    }

    /// <summary>
    /// 获取itemId对应的卡牌数据
    /// </summary>
    public ObjItemCard GetItemCardByItemId(int itemId)
    {
        foreach (var item in m_itemCards)
        {
            // Compares against the item id derived from the card id rather than the stored item
            // id.
            if (TT2Helper.ItemCardGetItemId(item.m_cardId) == itemId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取卡牌类型
    /// </summary>
    public ObjItemCard GetItemCardByKindId(int kindId)
    {
        return m_itemCards.Find(x => x.m_itemCardKindId == kindId);
    }

    /// <summary>
    /// 获取有用的卡片列表
    /// 卡片: 理科、文科、学前未完全解锁，最高级卡片等级经验未满
    /// </summary>
    public List<ObjItemCard> GetUsefulCards()
    {
        return m_itemCards.FindAll(x => x.IsUseful);
    }

    /// <summary>
    /// 查询道具ID对应的卡片是否有存在感
    /// </summary>
    public bool ItemCardIsUseful(int itemId)
    {
        ObjItemCard itemCard = GetItemCardByItemId(itemId);
        // False when no card maps to the item.
        return itemCard != null && itemCard.IsUseful;
    }

    public double GetCurCardCount(int itemId)
    {
        ObjItemCard itemCard = GetItemCardByItemId(itemId);
        if (itemCard != null)
        {
            // Returns the card's stored experience, not a card count.
            return itemCard.m_exp;
        }
        return 0;
    }
}
