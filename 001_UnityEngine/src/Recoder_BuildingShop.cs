/*
 * Keeps the saved list of building cards the shop offers, and prices them. CheckNewBuildingCard
 * adds one card for each newly unlocked building series and records the latest one as
 * m_newBuilding. UpdateBuildingPrice sends a card to the factory or the house formula by its
 * building type; that formula rewrites the card's price count and raises m_maxPrice.
 * CanBuyBuilding and BuyBuilding compare that price with the bag and deduct it. Entering the game
 * reruns the unlock check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 商店货架
/// </summary>
[Serializable]
public class ObjBuildingShop: ISaveData
{

    /// <summary>
    /// CheckNewBuildingCard adds a card only when no card with the same building ID is already
    /// here.
    /// </summary>
    public List<ObjBuildingCard> m_objBuildingCards;

    /// <summary>
    /// 当前新解锁的建筑卡
    /// </summary>
    public ObjBuildingCard m_newBuilding = null;

    /// <summary>
    /// 最后一次购买的建筑
    /// </summary>
    public ObjBuildingCard m_lastBuyBuilding = null;

    /// <summary>
    /// 达到过的最大价格
    /// </summary>
    public double m_maxPrice;

    public ObjBuildingShop()
    {
        m_objBuildingCards = new List<ObjBuildingCard>();
        m_newBuilding = null;
        m_lastBuyBuilding = null;
    }

    /// <summary>
    /// Adds the new buildings.
    /// </summary>
    /// <returns>The new buildings.</returns>
    public List<ObjBuildingCard> CheckNewBuildingCard()
    {
        // Collects only the cards created in this call. A series with no building IDs is skipped,
        // and only the first ID of each series is matched against TYPE 1 rows. Running again when
        // nothing new has unlocked returns an empty list and leaves m_newBuilding unchanged.
        List<ObjBuildingCard> newObjBuildingCards = new List<ObjBuildingCard>();
        foreach (int seriesId in Singleton<GameSaver>.Instance.Recoder.m_char.m_unlockBuildingSeriesIds)
        {
            List<int> buildingIds = TT2Helper.GetBuildingIdsBySeries(seriesId);
            if (buildingIds.Count > 0)
            {
                foreach (BUILDING_CARD_DATA DATA in DICT_BUILDING_CARD.Para.Values)
                {
                    if (DATA.TYPE == 1 && DATA.BUILDING_ID == buildingIds[0])
                    {
                        if (m_objBuildingCards.Exists(x => x.m_buildingID == DATA.BUILDING_ID) == false)
                        {
                            var card = new ObjBuildingCard()
                            {
                                m_buildingID = DATA.BUILDING_ID,
                                m_isNew = true,
                                m_price = new ItemData(DATA.NEED_ITEM, DATA.NEED_COUNT),
                                m_cardType = EBuildingCardType.Normal,
                                m_unlockTime = TimeHelper.GetTimeStamp()
                            };
                            // When several series unlock at once, m_newBuilding ends on the last
                            // card added, and the price formulas then treat that card as the
                            // newest unlock.
                            m_newBuilding = card;
                            newObjBuildingCards.Add(card);
                            m_objBuildingCards.Add(card);
                        }
                    }
                }
            }
        }
        return newObjBuildingCards;
    }
    /// <summary>
    /// 购买建筑卡
    /// </summary>
    /// <returns><c>true</c>, if building card was bought, <c>false</c> otherwise.</returns>
    /// <param name="card">Card.</param>
    public bool BuyBuilding(ObjBuildingCard card)
    {
        // Affordability is checked first, then ReduceItem does the deduction; m_lastBuyBuilding
        // changes only if both succeed. The card's price is not recalculated here, so callers
        // refresh it through UpdateBuildingPrice.
        if (CanBuyBuilding(card))
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(card.m_price))
            {
                m_lastBuyBuilding = card;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Updates the building price.
    /// </summary>
    /// <param name="buildingCard">Building card.</param>
    public void UpdateBuildingPrice(ObjBuildingCard buildingCard)
    {
        // Prices are kept on the level-1 card, so the given card's ID is first mapped to its
        // level-1 ID. If the shop holds no such card, or its type is neither Factory nor House,
        // nothing changes.
        int buildingId_lv1 = TT2Helper.GetBuildingIdByLevel(buildingCard.m_buildingID, 1);
        ObjBuildingCard card = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(buildingId_lv1);
        if (card != null)
        {
            EBuildingType buildingType = TT2Helper.GetBuildingType(card.m_buildingID);
            switch (buildingType)
            {
                case EBuildingType.Factory:
                    Singleton<GameSaver>.Instance.Recoder.m_buildingShop.UpdateFactroyBuildingPrice(card);
                    break;
                case EBuildingType.House:
                    Singleton<GameSaver>.Instance.Recoder.m_buildingShop.UpdateHouseBuildingPrice(card);
                    break;
            }
        }
    }

    /// <summary>
    /// Factory price: multi starts as ceil(placed count of this ID / constant 22002), then is
    /// multiplied by base price / 10 in integer division. Example: 5 placed, constant 3 and base
    /// 100 give multi 2 * 10 = 20, so the price is (100 + 5*20*1.5) = 250 times (1 + businessman
    /// bonus + research bonus).
    /// </summary>
    private void UpdateFactroyBuildingPrice(ObjBuildingCard buildingCard)
    {
        int curCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_buildCountRecoder.GetBuildingCountByBuildingId(buildingCard.m_buildingID);
        string log = string.Format("[dev]更新工厂价格:{0},\n工厂数量:{1}\n", TT2Helper.GetPrefabName(buildingCard.m_buildingID), curCount);
        // The float casts keep the division fractional before rounding up, so 5/3 gives 2 rather
        // than 1; zero placed factories give multi 0.
        int multi = Mathf.CeilToInt((float)curCount / (float)DICT_SERVER_CONSTANT.Para[22002].VALUE1);
        int basePrice = 0;
        foreach (BUILDING_CARD_DATA DATA in DICT_BUILDING_CARD.Para.Values)
        {
            if (DATA.BUILDING_ID == buildingCard.m_buildingID && DATA.TYPE == 1)
            {
                basePrice = DATA.NEED_COUNT;
                multi *= basePrice / 10;
                break;
            }
        }


        log += string.Format("根据当前已安置工厂数量，调整乘数:{0}", multi);
        int factoryTypeCount = 0;
        // When a different card is the newest unlock, multi gains 2^(count of factory cards in the
        // shop, this one included, minus 1) plus constant 22003; with three factory cards that
        // adds 4 plus the constant.
        if (m_newBuilding != null && m_newBuilding != buildingCard)
        {
            for (int k = 0; k < m_objBuildingCards.Count; k++)
            {
                if (TT2Helper.GetBuildingType(m_objBuildingCards[k].m_buildingID) == EBuildingType.Factory)
                {
                    ++factoryTypeCount;
                }
            }
            multi += (int)Math.Pow(2, factoryTypeCount - 1) + DICT_SERVER_CONSTANT.Para[22003].VALUE1;
            log += string.Format("{0}是新工厂类型，目前已解锁{1}种工厂类型\n", m_newBuilding.m_buildingID, factoryTypeCount);
        }
        log += string.Format("最终乘数:{0}\n", multi);

        float businessmanAddBuildingPrice = GetBusinessmanAddBuildingPrice();
        double price = (basePrice + curCount * multi * 1.5f) * (1 + businessmanAddBuildingPrice + Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetEquipmentFactoryMoneyUp(buildingCard.m_buildingID));
        // The price is written into the card itself. This class only ever raises m_maxPrice, never
        // lowers it.
        buildingCard.m_price.m_count = price;
        if (price > m_maxPrice)
        {
            m_maxPrice = price;
        }
        log += string.Format("[dev]更新工厂价格:{0}\n", price);
        Debugger.LogWarning(log);
    }

    /// <summary>
    /// House price counts every placed house, not only this building ID. multi is constant 22001
    /// unless a different card is the newest unlock; then it becomes that card's TYPE 1 NEED_COUNT
    /// / 10 / 1.5, truncated, so 300 gives 20.
    /// </summary>
    private void UpdateHouseBuildingPrice(ObjBuildingCard buildingCard)
    {
        int curCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_buildCountRecoder.GetBuildingCountByType(EBuildingType.House);
        string log = string.Format("[dev]更新房子价格\n房子数量:{0}\n", curCount);

        int multi = DICT_SERVER_CONSTANT.Para[22001].VALUE1;
        log += string.Format("基础乘数 = {0}\n", multi);

        int basePrice = 0;
        foreach (BUILDING_CARD_DATA DATA in DICT_BUILDING_CARD.Para.Values)
        {
            if (DATA.BUILDING_ID == buildingCard.m_buildingID && DATA.TYPE == 1)
            {
                basePrice = DATA.NEED_COUNT;
            }
            // Once both the new card's row and this card's own base price are found the loop breaks.
            if (m_newBuilding != null && m_newBuilding != buildingCard)
            {
                int needCount = 0;
                if (DATA.BUILDING_ID == m_newBuilding.m_buildingID && DATA.TYPE == 1)
                {
                    needCount = DATA.NEED_COUNT;
                    multi = (int)(needCount / 10f / 1.5f);
                    log += string.Format("新建筑{0}的基础价格:{1}，乘数调整为:{2}\n", m_newBuilding.m_buildingID, needCount, multi);
                    if (basePrice != 0)
                    {
                        break;
                    }
                }
            }
        }
        log += string.Format("当前乘数 = {0}\n", multi);
        float businessmanAddBuildingPrice = GetBusinessmanAddBuildingPrice();
        // Only the count-based part gets the businessman bonus, unlike the factory formula. For
        // example, base 50, 4 houses, multi 20 and bonus 0.1 give 50 + 4*20*1.1 = 138. The result
        // is clamped to be non-negative.
        int price = Mathf.Clamp((int)(basePrice + curCount * multi * (1 + businessmanAddBuildingPrice)), 0, int.MaxValue);

        buildingCard.m_price.m_count = price;
        if (price > m_maxPrice)
        {
            m_maxPrice = price;
        }
        log += string.Format("商人等级提升价格比例:{0}\n更新房子价格:{1}\n", businessmanAddBuildingPrice, price);
        Debugger.LogWarning(log);
    }

    /// <summary>
    /// Returns HOUSE_MONEY_UP from the businessman row whose LEVEL equals the highest level
    /// reached; if no row matches, the bonus is 0.
    /// </summary>
    private float GetBusinessmanAddBuildingPrice()
    {
        int highestLevel = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_highestLevel;
        foreach (var item in DICT_BUSINESSMAN.Para)
        {
            if (item.Value.LEVEL == highestLevel)
            {
                return item.Value.HOUSE_MONEY_UP;
            }
        }
        return 0;
    }

    /// <summary>
    /// Determines whether this instance can buy building the specified card.
    /// </summary>
    /// <returns><c>true</c> if this instance can buy building the specified card; otherwise, <c>false</c>.</returns>
    /// <param name="card">Card.</param>
    public bool CanBuyBuilding(ObjBuildingCard card)
    {
        // A card with no price, as a freshly constructed ObjBuildingCard has, can never be bought.
        // Otherwise the bag's count of the price item must be at least the price count; an equal
        // count is enough.
        if (card.m_price == null)
        {
            return false;
        }
        return Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(card.m_price.m_id) >= card.m_price.m_count;
    }

    /// <summary>
    /// Gets the normal building card.
    /// </summary>
    /// <param name="buildingID">Identifier.</param>
    public ObjBuildingCard GetNormalBuildingCard(int buildingID)
    {
        // Returns the first card with this building ID, or null when none exists; the card type is
        // not checked.
        return m_objBuildingCards.Find(x => x.m_buildingID == buildingID);
    }
    /// <summary>
    /// offlineSeconds is not used; entering the game only adds cards for series unlocked since the
    /// save.
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        CheckNewBuildingCard();
    }

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }
}

/// <summary>
/// 商店数据
/// </summary>
[Serializable]
public class ObjBuildingCard
{
    /// <summary>
    /// 建筑卡价格
    /// </summary>
    public ItemData m_price;
    public EBuildingCardType m_cardType = EBuildingCardType.Normal;
    public int m_buildingID = 0;

    /// <summary>
    /// 是否是新解锁的建筑卡
    /// </summary>
    public bool m_isNew = false;

    public bool IsNormalBuildingCard
    {
        get
        {
            return m_cardType == EBuildingCardType.Normal;
        }
    }

    // 解锁时间
    public int m_unlockTime;

    /// <summary>
    /// The defaults leave m_price null, so CanBuyBuilding rejects the card until a price is
    /// assigned, as CheckNewBuildingCard does.
    /// </summary>
    public ObjBuildingCard()
    {
        m_buildingID = 0;
        m_price = null;
        m_cardType = EBuildingCardType.Normal;
        m_isNew = false;
        m_unlockTime = 0;
    }

}
