/*
 * Keeps the saved random building shop: the cards offered by slot index, how many more cards can
 * be taken, the unlocked slots, and how often each building was removed. GetNextCard fills an
 * empty slot with a high-level card, governed by a cycle counter and a base chance, or with a
 * normal card, preferring the tutorial's building during a teaching mission. Normal draws start
 * with equal odds over the building shop's cards, then adjust a new building, houses when factory
 * posts outnumber house residents, and buildings the player keeps removing. Removing or buying a
 * card re-packs slot indexes and calls m_randomCardCount.OnUsedCard.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ObjRandomBuildingShop : ISaveData, IPauseGame
{
    /// <summary>
    /// 商店中的随机建筑
    /// </summary>
    public List<ObjRandomBuildingCard> m_cardList;
    /// <summary>
    /// 随机建筑可拿数量
    /// </summary>
    public ObjRandombuildingCardCount m_randomCardCount;
    /// <summary>
    /// 珠宝盒和地标建筑出现的位置
    /// </summary>
    public List<int> m_unlockCardParentIndexs;
    /// <summary>
    /// 删除过的建筑记录
    /// </summary>
    private Dictionary<int, int> m_removeBuildingCount;

    /// <summary>
    /// Position within the current cycle of m_totalCycle high-level checks;
    /// m_lastGetHighLevelBuildingCycle records where a high-level card was granted in this cycle, 0
    /// for none.
    /// </summary>
    private int m_curCycle;
    private int m_lastGetHighLevelBuildingCycle;
    /// <summary>
    /// 20001 高级建筑基础概率
    /// </summary>
    private float m_baseHighLevelProbablity = 10;
    /// <summary>
    /// 20002 高级建筑循环轮次
    /// </summary>
    private int m_totalCycle = 10;
    /// <summary>
    /// 20008 高级随机建筑解锁需求等级
    /// </summary>
    private int m_highLevelRandomNeedUnlockLevel = 3;

    /// <summary>
    /// Table values replace the field defaults; 20001 VALUE2 is divided by 100, so a value of 10
    /// becomes a 0.1 chance per roll.
    /// </summary>
    public ObjRandomBuildingShop()
    {
        m_cardList = new List<ObjRandomBuildingCard>();
        m_randomCardCount = new ObjRandombuildingCardCount();
        m_removeBuildingCount = new Dictionary<int, int>();
        m_unlockCardParentIndexs = new List<int>();
        m_baseHighLevelProbablity = DICT_SERVER_CONSTANT.Para[20001].VALUE2 / 100f;
        m_totalCycle = DICT_SERVER_CONSTANT.Para[20002].VALUE1;
        m_highLevelRandomNeedUnlockLevel = DICT_SERVER_CONSTANT.Para[20008].VALUE1;
    }

    /// <summary>
    /// Returns null once no cards remain. A card already at the index is returned unchanged, so
    /// revisiting a slot neither redraws nor advances the high-level cycle.
    /// </summary>
    public ObjRandomBuildingCard GetNextCard(int index)
    {
        if (m_randomCardCount.RemainCardCount <= 0)
            return null;
        var card = m_cardList.Find(x => x.m_index == index);
        if (card != null)
            return card;
        ObjBuildingCard nextCard = null;
        if (CanGetHighLevelBuilding())
            nextCard = GetHighLevelBuildingCard();
        else
        {
            // During a teaching mission the tutorial's series is offered at level 1; a type id of
            // 0 or no matching shop card falls back to a random draw.
            if (Singleton<GameSaver>.Instance.Recoder.m_teacher.IsTeaching && Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_type == ETeacherType.TeacherMission)
            {
                int teacherBuildingTypeId = Singleton<GameSaver>.Instance.Recoder.m_teacher.m_teacherData.m_TEACHER.BUILDING_TYPE_ID;
                if (teacherBuildingTypeId != 0)
                {
                    int levelId = TT2Helper.GetBuildingLevel1IdBySeriesId(teacherBuildingTypeId);
                    nextCard = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(levelId);
                }
            }
            if (nextCard == null)
                nextCard = GetNormalRandomCard();
        }
        // A draw that yields nothing stores no card and null is returned.
        if (nextCard != null)
        {
            card = new ObjRandomBuildingCard()
            {
                m_buildingCard = nextCard,
                m_index = index,
            };
            m_cardList.Add(card);
        }
        m_cardList.Sort((x, y) => x.m_index.CompareTo(y.m_index));
        return card;
    }

    /// <summary>
    /// Places a given card without drawing: the lowest free position below the unlocked slot count
    /// if one exists, otherwise the slot of a normal, then high-level, then diamond card sitting in
    /// an unlocked slot.
    /// </summary>
    public ObjRandomBuildingCard AddSpecifiedCard(ObjBuildingCard card)
    {
        var res = new ObjRandomBuildingCard { m_buildingCard = card };
        var newIndex = 0;
        if (m_cardList.Count < m_unlockCardParentIndexs.Count)
        {
            // i counts positions 0 to Count - 1; the stored values in m_unlockCardParentIndexs are
            // not read.
            for (int i = 0; i < m_unlockCardParentIndexs.Count; i++)
            {
                if (!m_cardList.Exists(x => x.m_index == i))
                {
                    newIndex = i;
                    break;
                }
            }
        }
        else
        {
            ObjRandomBuildingCard needReplaceCard = null;
            var normalCard = m_cardList.Find(x => x.m_buildingCard.IsNormalBuildingCard);
            if (normalCard != null && normalCard.m_index < m_unlockCardParentIndexs.Count)
                needReplaceCard = normalCard;
            if (needReplaceCard == null)
            {
                var highLevelCard = m_cardList.Find(x => x.m_buildingCard.m_cardType == EBuildingCardType.HighLevel);
                if (highLevelCard != null && highLevelCard.m_index < m_unlockCardParentIndexs.Count)
                    needReplaceCard = highLevelCard;
            }
            if (needReplaceCard == null)
            {
                var diamondCard = m_cardList.Find(x => x.m_buildingCard.m_cardType == EBuildingCardType.Diamond);
                if (diamondCard != null && diamondCard.m_index < m_unlockCardParentIndexs.Count)
                    needReplaceCard = diamondCard;
            }
            if (needReplaceCard != null)
            {
                newIndex = needReplaceCard.m_index;
                // The displaced card moves past the end; e.g. with cards at 0, 1, 2 it gets index
                // 3 while the new card takes its old slot.
                needReplaceCard.m_index = m_cardList.Count;
            }
        }
        res.m_index = newIndex;
        m_cardList.Add(res);
        m_cardList.Sort((x, y) => x.m_index.CompareTo(y.m_index));
        // Outside teaching the added card also grants one extra count, and the state is saved to
        // memory at once.
        if (!Singleton<GameSaver>.Instance.Recoder.m_teacher.IsTeaching)
            m_randomCardCount.AddExtraRemoveCount(1);
        Singleton<GameSaver>.Instance.SaveToMemory();
        return res;
    }

    /// <summary>
    /// Counts removals per building id; once every recorded id has reached the 20010 limit the
    /// whole record resets. E.g. limit 3 with {A:3, B:2}: removing B makes it 3 and clears both.
    /// </summary>
    public void RemoveBuildingCard(ObjRandomBuildingCard randomCard)
    {
        if (!m_removeBuildingCount.ContainsKey(randomCard.m_buildingCard.m_buildingID))
            m_removeBuildingCount.Add(randomCard.m_buildingCard.m_buildingID, 0);
        m_removeBuildingCount[randomCard.m_buildingCard.m_buildingID]++;
        bool haveAllTime = true;
        int removeTimes = DICT_SERVER_CONSTANT.Para[20010].VALUE1;
        foreach (var value in m_removeBuildingCount.Values)
        {
            if (value < removeTimes)
            {
                haveAllTime = false;
                break;
            }
        }
        if (haveAllTime)
            m_removeBuildingCount.Clear();
        RemoveCard(randomCard);
        m_randomCardCount.OnUsedCard();
    }

    /// <summary>
    /// Buying clears all removal penalties.
    /// </summary>
    public void OnBuyBuilding(ObjRandomBuildingCard randomCard)
    {
        m_removeBuildingCount.Clear();
        RemoveCard(randomCard);
        m_randomCardCount.OnUsedCard();
    }

    /// <summary>
    /// Relies on m_cardList being sorted by index. If cards still fill the unlocked slots, the card
    /// now at list position slots - 1 takes the freed index and later ones shift down. E.g. 3
    /// slots, indexes 0 to 4, removing 1: index 3 becomes 1 and 4 becomes 3, sorting to 0, 1, 2, 3.
    /// </summary>
    void RemoveCard(ObjRandomBuildingCard randomCard)
    {
        int index = randomCard.m_index;
        m_cardList.Remove(randomCard);
        if (m_cardList.Count >= m_unlockCardParentIndexs.Count)
        {
            for (int i = m_unlockCardParentIndexs.Count - 1; i < m_cardList.Count; i++)
            {
                if (i == m_unlockCardParentIndexs.Count - 1)
                    m_cardList[i].m_index = index;
                else
                    m_cardList[i].m_index--;
            }
        }
        m_cardList.Sort((x, y) => x.m_index.CompareTo(y.m_index));
    }

    /// <summary>
    /// False while teaching or until some unlocked series reaches the required level. Otherwise
    /// each call advances a cycle of m_totalCycle calls that grants at most one high-level card:
    /// each earlier call rolls the base chance until one succeeds, and the last call grants one if
    /// none did. E.g. with 10, a success at call 4 makes calls 5 to 10 false; with no success, call
    /// 10 returns true.
    /// </summary>
    bool CanGetHighLevelBuilding()
    {
        if (Singleton<GameSaver>.Instance.Recoder.m_teacher.IsTeaching)
            return false;
        bool hasLowLevelBuilding = true;
        foreach (var seriesId in TT2Helper.GetUnlockBuildingSeriesIds())
        {
            var buildingId = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.GetMaxLevelUnlockBuildingIDWithSeriesID(seriesId);
            int curLevel = TT2Helper.GetBuildingLevel(buildingId);
            if (curLevel >= m_highLevelRandomNeedUnlockLevel)
            {
                hasLowLevelBuilding = false;
                break;
            }
        }
        if (hasLowLevelBuilding)
            return false;
        if (m_curCycle == m_totalCycle)
        {
            m_curCycle = 0;
            m_lastGetHighLevelBuildingCycle = 0;
        }
        ++m_curCycle;
        if (m_lastGetHighLevelBuildingCycle == 0)
        {
            if (m_curCycle == m_totalCycle)
                return true;
            var probability = m_baseHighLevelProbablity;
            // Random.Range with floats includes both ends of 0 to 1.
            if (probability > UnityEngine.Random.Range(0F, 1F))
            {
                m_lastGetHighLevelBuildingCycle = m_curCycle;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Picks uniformly among non-skill series whose top unlocked level meets the unlock level.
    /// CanGetHighLevelBuilding does not skip skill series, so this list can be empty; a normal card
    /// is drawn instead.
    /// </summary>
    ObjBuildingCard GetHighLevelBuildingCard()
    {
        var seriesIds = TT2Helper.GetUnlockBuildingSeriesIds();
        var lottery = new List<HighLevelRandomCardData>();
        for (int i = 0; i < seriesIds.Count; i++)
        {
            var buildingId = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.GetMaxLevelUnlockBuildingIDWithSeriesID(seriesIds[i]);
            var buildingType = TT2Helper.GetBuildingType(buildingId);
            if (buildingType == EBuildingType.Skill)
                continue;
            var curLevel = TT2Helper.GetBuildingLevel(buildingId);
            // The current top level is passed as the maximum, so only strictly lower levels of the
            // series can be drawn; e.g. top level 4 allows levels 1 to 3.
            if (curLevel >= m_highLevelRandomNeedUnlockLevel)
                lottery.Add(new HighLevelRandomCardData(seriesIds[i], curLevel));
        }
        if (lottery.Count == 0)
            return GetNormalRandomCard();
        // The integer Range excludes its upper bound, giving each eligible series equal odds.
        var rand = UnityEngine.Random.Range(0, lottery.Count);
        var lotteryData = lottery[rand].GetRandomBuildingID();
        var cardData = new ObjBuildingCard()
        {
            m_buildingID = lotteryData,
            m_cardType = EBuildingCardType.HighLevel,
            m_price = new ItemData(EItemId.gold, GetHighBuildingPrice(lotteryData)),
        };
        return cardData;
    }
    /// <summary>
    /// Starts with equal odds 1/N over the building shop's cards, then applies three adjustments
    /// before one draw; returns null when the draw yields nothing.
    /// </summary>
    ObjBuildingCard GetNormalRandomCard()
    {
        var lotteryData = new List<LotteryItem>();
        //1.获取随机数据
        var shopBuilding = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_objBuildingCards;
        var baseProbability = 1f / shopBuilding.Count;
        foreach (var obj in shopBuilding)
        {
            lotteryData.Add(new LotteryItem(obj.m_buildingID, baseProbability));
            var name = TT2Helper.GetPrefabName(obj.m_buildingID);
        }
        //2.加入新解锁建筑
        var lottery = new Lottery(lotteryData);
        var carNewCard = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_newBuilding;
        if (carNewCard != null)
        {
            // The newly unlocked building is adjusted by 14003 VALUE2 only while its series'
            // building at the level set by 14006 is still locked, and only for factories and
            // houses.
            var levelUnlock = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingIdIsUnlock(TT2Helper.GetBuildingIdByLevel(carNewCard.m_buildingID, DICT_SERVER_CONSTANT.Para[14006].VALUE1));
            if (!levelUnlock)
            {
                switch (TT2Helper.GetBuildingType(carNewCard.m_buildingID))
                {
                    case EBuildingType.Factory:
                    case EBuildingType.House:
                        lottery.ChangePercent(carNewCard.m_buildingID, DICT_SERVER_CONSTANT.Para[14003].VALUE2);
                        break;
                }
            }
        }
        //3.增加住宅几率
        var factoryPostCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_factoryPostCount;
        var houseCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_housePeopleCount;
        var compareValue = DICT_SERVER_CONSTANT.Para[20011].VALUE1;
        // When factory posts exceed house residents by at least 20011, every house entry is
        // adjusted by 20012 VALUE2 / 100.
        if (factoryPostCount - houseCount >= compareValue)
        {
            var addValue = DICT_SERVER_CONSTANT.Para[20012].VALUE2 / 100f;
            foreach (var item in lottery.m_lotteryItems)
            {
                if (TT2Helper.GetBuildingType(item.m_id) == EBuildingType.House)
                {
                    lottery.ChangePercent(item.m_id, addValue);
                }
            }
        }
        //4.减少被删除多次的建筑的几率
        int removeTimes = DICT_SERVER_CONSTANT.Para[20010].VALUE1;
        foreach (var record in m_removeBuildingCount)
        {
            // Each removal takes 1/limit of the entry's current percent, capped at limit removals;
            // e.g. limit 4, percent 0.2 and 2 removals give 0.05 × 2, a change of -0.1.
            var probability = lottery.GetPercent(record.Key) / removeTimes;
            //下降到指定删除次数时为0
            var deleteValue = probability * Mathf.Min(removeTimes, record.Value) * -1;
            lottery.ChangePercent(record.Key, deleteValue);
        }
        var randomItem = lottery.Lotte();
        if (randomItem != null)
            return Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(randomItem.m_id);
        else
            return null;
    }

    /// <summary>
    /// Recurses down the series: level 1 costs the normal shop card's price, and each higher level
    /// multiplies the previous one by 20009 VALUE2, e.g. 100 with a multiple of 2 gives 400 at
    /// level 3; with no normal card the price is 0.
    /// </summary>
    double GetHighBuildingPrice(int buildingID)
    {
        double price = 0;
        int buildingLevel = TT2Helper.GetBuildingLevel(buildingID);
        if (buildingLevel > 1)
        {
            float multiple = DICT_SERVER_CONSTANT.Para[20009].VALUE2;
            int lastLevelID = TT2Helper.GetBuildingIdByLevel(buildingID, buildingLevel - 1);
            price = GetHighBuildingPrice(lastLevelID) * multiple;
        }
        else
        {
            var lastBuilingCard = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(buildingID);
            if (lastBuilingCard != null)
                price = lastBuilingCard.m_price.m_count;
        }
        return price;
    }

    /// <summary>
    /// Returns true only when the index is newly added; duplicates are ignored.
    /// </summary>
    public bool UnlockCardIndex(int unlockIndex)
    {
        if (!m_unlockCardParentIndexs.Contains(unlockIndex))
        {
            m_unlockCardParentIndexs.Add(unlockIndex);
            return true;
        }
        return false;
    }

    public ObjRandomBuildingCard GetRandomCardByIndex(int index)
    {
        return m_cardList.Find(x => x.m_index == index);
    }

    /// <summary>
    /// Offline time is passed on to the card count.
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        m_randomCardCount.OnEnterGame(offlineSeconds);
    }

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    #region IPauseGame

    public void OnApplicationPause()
    {
    }

    public void OnApplicationContinue(int offlineSeconds)
    {
        m_randomCardCount.OnApplicationContinue(offlineSeconds);
    }

    #endregion
}
