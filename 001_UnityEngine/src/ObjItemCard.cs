/*
 * Holds one card's current level id and accumulated experience, reading the per-level threshold
 * from DICT_ITEMS_CARD. AddExp accepts experience only for the item that the current level's row
 * names as its upgrade item. It then carries the surplus through as many level-ups as it covers,
 * stopping at max level. IsUseful reports whether the card's item id matches a production id of
 * the unlocked buildings.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// 卡片[卡片-学科(理科有物理、化学科)-卡片等级-卡片数值(1/2/3卡价值数值不同)]
/// </summary>
[Serializable]
public class ObjItemCard
{
    public int m_itemId;

    public int m_itemCardKindId;

    ///我的卡片ID
    public int m_cardId;

    /// <summary>
    /// 所有的经验和
    /// </summary>
    public double m_exp;

    [XmlIgnore]
    public int MaxExp
    {
        get
        {
            int maxExp = 0;
            ITEMS_CARD_DATA itemsCardData;
            // A missing row gives 0, which AddExp treats like max level.
            if (DICT_ITEMS_CARD.Para.TryGetValue(m_cardId, out itemsCardData))
            {
                maxExp = itemsCardData.UPGRADE_CARD_COUNT;
            }
            return maxExp;
        }
    }

    public float ExpSlider
    {
        get
        {
            if (TT2Helper.ItemCardIsMaxLevel(m_cardId))
            {
                return 0f;
            }
            //卡片升级所需经验
            return (float)m_exp / (float)MaxExp;
        }
    }

    public bool IsUseful
    {
        get
        {
            TT2Helper.ItemCardGetKindId(m_cardId);
            foreach (var item in TT2Helper.GetUnlockBuildingProductionId())
            {
                if (TT2Helper.ItemCardGetItemId(m_cardId) == item)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 增加卡片的经验值并升级
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public EItemCardAddExpRes AddExp(int itemId, double count)
    {
        ITEMS_CARD_DATA itemsCardData = null;
        if (!DICT_ITEMS_CARD.Para.TryGetValue(m_cardId, out itemsCardData) ||
            itemsCardData.UPGRADE_CARD_ID != itemId)
        {
            return EItemCardAddExpRes.Fail;
        }
        if (TT2Helper.ItemCardIsMaxLevel(m_cardId) || MaxExp <= 0)
        {
            return EItemCardAddExpRes.MaxLevel;
        }
        EItemCardAddExpRes result = EItemCardAddExpRes.AddExp;
        m_exp += count;
        // Carry-over example: threshold 10, m_exp 4, adding 25 gives 29, then 19 after one
        // level-up. The loop re-reads MaxExp from the new level's row, so with a threshold of 20
        // there it stops at 19 and returns LevelUp.
        while (m_exp >= MaxExp)
        {
            //升级
            m_exp -= MaxExp;
            m_cardId = TT2Helper.ItemCardGetNextLevelCardId(m_cardId);
            result = EItemCardAddExpRes.LevelUp;
            if (TT2Helper.ItemCardIsMaxLevel(m_cardId))
            {
                break;//如果已经是最高级卡片取消循环
            }
        }
        return result;
    }
}
