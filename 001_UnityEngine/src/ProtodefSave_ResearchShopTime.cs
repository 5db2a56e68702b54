/*
 * Holds save data for research equipment, the shop and play time, each class following the
 * ISaveData enter-game hooks. ObjResearchSys keeps one ObjBuildingEquipmentData per equipment
 * series, adds missing series on entering the game and then has each entry reload its table row
 * into m_DATA. BuyExp charges the price for an entry's current purchase count and feeds exp to
 * that entry, which may climb several levels at once. ObjShop holds the shop rows the player has
 * with their prices, handles buying and opens briefcases into gold or building cards. ObjTime
 * records start and exit timestamps to work out offline seconds and whether a session is the
 * first, on a new day or on the same day.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Developer;

//研究机构
[Serializable]
public class ObjResearchSys : ISaveData
{
    /// <summary>
    /// One entry per equipment series, found by m_seriesId with a linear search; OnEnterGame adds a
    /// series only when no entry for it exists yet.
    /// </summary>
    public List<ObjBuildingEquipmentData> m_researchDatas = new List<ObjBuildingEquipmentData>();

    /// <summary>
    /// Reused result object: every BuyExp call resets and returns this same instance, so a result
    /// kept from an earlier call changes on the next call.
    /// </summary>
    [NonSerialized, XmlIgnore] BuyExpRes res;

    #region ISaveData

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
        foreach (var equipmentSeries in TT2Helper.EquipmentIds)
        {
            EQUIPMENT_DATA DATA = null;
            // A series is added only if its first table id (equipmentSeries.Value[0]) exists in DICT_EQUIPMENT;
            // it starts at that row's level and UPGRADE_EXP, locked, with m_buyTimes 1.
            if (DICT_EQUIPMENT.Para.TryGetValue(equipmentSeries.Value[0], out DATA))
            {
                ObjBuildingEquipmentData data = GetEquipmentData(equipmentSeries.Key);
                if (data == null) //新增的装备
                {
                    m_researchDatas.Add(new ObjBuildingEquipmentData
                    {
                        m_seriesId = equipmentSeries.Key,
                        m_equipmentId = DATA.ID,
                        m_level = DATA.LEVEL,
                        m_maxExp = DATA.UPGRADE_EXP,
                    }); ;
                }
            }
        }

        // Runs after new series are added, so that each entry, new or loaded, looks up its m_DATA
        // row from its current m_equipmentId; AddExp and the bonus getters read m_DATA.
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            data.OnEnterGame(offlineSeconds);
        }
    }

    #endregion

    /// <summary>
    /// Steps in order are: find the series entry, look up the price row keyed by that entry's
    /// m_buyTimes, stop at max level, take the price from the bag, then add the row's EXP. Each
    /// failing step returns at once with its own result, and the checks before ReduceItem change no
    /// state. Example: m_buyTimes 3 reads price row 3, and a paid purchase raises it to 4 inside
    /// AddExp, so the next price comes from row 4.
    /// </summary>
    public BuyExpRes BuyExp(int equipmentSeriesId)
    {
        if (res == null)
        {
            res = new BuyExpRes();
        }
        res.Reset();

        RESEARCH_LEVEL_EXP_DATA DATA = null;
        ObjBuildingEquipmentData data = m_researchDatas.Find(x => x.m_seriesId == equipmentSeriesId);
        // m_seriesId stays 0 when the series has no entry.
        res.m_seriesId = data != null ? data.m_seriesId : 0;

        if (data == null || !DICT_RESEARCH_LEVEL_EXP.Para.TryGetValue(data.m_buyTimes, out DATA))
        {
            res.SetRes(BuyExpRes.EBuyExpRes.NotData);
            return res;
        }

        if (!TT2Helper.EquipmentCanUpgrade(data.m_equipmentId))
        {
            res.SetRes(BuyExpRes.EBuyExpRes.MaxLevel);
            return res;
        }

        if (!Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(DATA.NEED_ITEM_ID, DATA.NEED_ITEM_COUNT))
        {
            res.SetRes(BuyExpRes.EBuyExpRes.NotEnoughMoney);
            TT2Helper.ShowTips($"{TT2Helper.GetPrefabName(DATA.NEED_ITEM_ID)}不足");
            return res;
        }

        EResearchUpgradeRes type = data.AddExp(DATA.EXP);

        // Maps the entry's upgrade outcome onto the matching purchase result; a value not listed
        // here leaves the Fail set by Reset.
        switch (type)
        {
            case EResearchUpgradeRes.AddExp:
                res.SetRes(BuyExpRes.EBuyExpRes.AddExp);
                break;
            case EResearchUpgradeRes.MaxLevel:
                res.SetRes(BuyExpRes.EBuyExpRes.MaxLevel);
                break;
            case EResearchUpgradeRes.Upgrade:
                res.SetRes(BuyExpRes.EBuyExpRes.Upgrade);
                break;
        }

        return res;
    }

    public int GetRedPointCount()
    {
        // Counts entries flagged new by Unlock; HideAllActiveRedPoint clears those flags.
        return m_researchDatas.FindAll(x => x.m_isNew).Count;
    }

    public void HideAllActiveRedPoint()
    {
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            data.HideRedPoint();
        }
        // The event fires even when no flag changed.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateResearchRedPoint));
    }

    /// <summary>
    /// Unlocks each still-locked entry whose CanUnlock conditions hold; entries that are already
    /// unlocked fail CanUnlock and are left alone.
    /// </summary>
    public void CheckUnlockEquipment()
    {
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            if (data.CanUnlock)
            {
                Unlock(data.m_seriesId);
            }
        }
    }

    public bool Unlock(int equipmentSeriesId)
    {
        ObjBuildingEquipmentData data = GetEquipmentData(equipmentSeriesId);
        if (data != null && data.Unlock())
        {
            return true;
        }
        return false;
    }

    public bool EquipmentSeriesIsUnlock(int seriesId)
    {
        ObjBuildingEquipmentData data = GetEquipmentData(seriesId);
        if (data != null && data.CanUse)
        {
            return true;
        }
        return false;
    }

    public bool EquipmentIdIsUnlock(int equipmentId)
    {
        ObjBuildingEquipmentData data = GetEquipmentData(TT2Helper.EquipmentGetSeriesId(equipmentId));
        // Only the level is compared: the series entry's m_level must be at least the level
        // encoded by equipmentId.
        if (data != null && data.m_level >= TT2Helper.EquipmentGetLevel(equipmentId))
        {
            return true;
        }
        return false;
    }

    public ObjBuildingEquipmentData GetEquipmentData(int seriesId)
    {
        return m_researchDatas.Find(x => x.m_seriesId == seriesId);
    }

    public ObjBuildingEquipmentData GetEquipmentDataByEquipmentId(int equipmentId)
    {
        return m_researchDatas.Find(x => x.m_seriesId == TT2Helper.EquipmentGetSeriesId(equipmentId));
    }

    public ObjBuildingEquipmentData GetEquipmentDataByBuildingSeriesId(int buildSeriesId)
    {
        return m_researchDatas.Find(x => x.m_DATA.GO_FACTORY_SERIES_ID == buildSeriesId);
    }

    public ObjBuildingEquipmentData GetEquipmentDataByProducitonId(int itemId)
    {
        foreach (ObjBuildingEquipmentData research in m_researchDatas)
        {
            // Maps each entry's target factory series to its level 1 building id and compares that
            // building's product; the first match is returned, and null when none matches.
            int buildingId = TT2Helper.GetBuildingLevel1IdBySeriesId(research.m_DATA.GO_FACTORY_SERIES_ID);
            BUILDING_FACTORY_DATA factory = null;
            if (DICT_BUILDING_FACTORY.Para.TryGetValue(buildingId, out factory) && factory.PRODUCT_ID == itemId)
            {
                return research;
            }
        }
        return null;
    }

    public float GetFactoryStorageExPercent(int buildSeriesId)
    {
        // Adds up FACTORY_INCREASE_STORAGE of each entry whose m_DATA is loaded; entries without a
        // row add nothing and an empty list gives 0.
        float percent = 0f;
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            if (data.m_DATA != null)
            {
                percent += data.m_DATA.FACTORY_INCREASE_STORAGE;
            }
        }
        return percent;
    }

    public float GetFactoryOutputPercent(int buildSeriesId)
    {
        // Sums HOUSE_INCREASE_OUTPUT of entries aimed at this building series. Example: two
        // matching entries with 0.1 and 0.2 give about 0.3, and none give 0.
        float percent = 0f;
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            if ((data.m_DATA != null) && (data.m_DATA.GO_FACTORY_SERIES_ID == buildSeriesId))
            {
                percent += data.m_DATA.HOUSE_INCREASE_OUTPUT;
            }
        }
        return percent;
    }

    public float GetFactoryTimeUpPercent(int buildSeriesId)
    {
        // Same summing pattern as the output bonus, but over HOUSE_INCREASE_WORK_CYCLE.
        float percent = 0f;
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            if ((data.m_DATA != null) && (data.m_DATA.GO_FACTORY_SERIES_ID == buildSeriesId))
            {
                percent += data.m_DATA.HOUSE_INCREASE_WORK_CYCLE;
            }
        }
        return percent;
    }

    public float GetEquipmentFactoryMoneyUp(int buildingId)
    {
        float percent = 0f;
        // Converts the building id to its series first, then sums the same HOUSE_INCREASE_OUTPUT
        // that GetFactoryOutputPercent sums for that series.
        int seriesId = TT2Helper.GetSeriesId(buildingId);
        foreach (ObjBuildingEquipmentData data in m_researchDatas)
        {
            if ((data.m_DATA != null) && (data.m_DATA.GO_FACTORY_SERIES_ID == seriesId))
            {
                percent += data.m_DATA.HOUSE_INCREASE_OUTPUT;
            }
        }
        return percent;
    }

}

//研究装备
[Serializable]
public class ObjBuildingEquipmentData : ISaveData
{
    public int m_seriesId;
    public int m_equipmentId;
    public int m_level;
    public int m_exp;
    /// <summary>
    /// Exp needed for the next level; AddExp sets it to 0 at max level, which makes ExpSlider
    /// report a full bar.
    /// </summary>
    public int m_maxExp;
    public bool m_isLock = true;
    /// <summary>
    /// Purchase counter starting at 1; it keys DICT_RESEARCH_LEVEL_EXP for the next price and rises
    /// on every AddExp call.
    /// </summary>
    public int m_buyTimes = 1;
    public bool m_isNew = false;

    /// <summary>
    /// Current table row for m_equipmentId, not saved; OnEnterGame and level-ups in AddExp refresh
    /// it.
    /// </summary>
    [NonSerialized, XmlIgnore]
    public EQUIPMENT_DATA m_DATA;

    public float ExpSlider
    {
        get
        {
            // Example: 30 exp of 120 gives 0.25, and a zero max gives 1.
            if (m_maxExp != 0)
            {
                return (float)m_exp / (float)m_maxExp;
            }
            return 1f;
        }
    }

    public bool CanUnlock
    {
        get
        {
            if (!m_isLock)
            {
                return false;
            }

            // Unlocking needs the entry still locked, its series' level 1 row present, the wearer
            // building type unlocked, and either no target factory series (0) or an unlocked one.
            int firstEquipmentId = TT2Helper.EquipmentGetLevel1Id(m_seriesId);
            EQUIPMENT_DATA DATA = null;
            if (firstEquipmentId > 0 && DICT_EQUIPMENT.Para.TryGetValue(firstEquipmentId, out DATA))
            {
                if (Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingTypeIsUnlock((EBuildingType)DATA.WEARER_BUILDING_TYPE))
                {
                    if (DATA.GO_FACTORY_SERIES_ID == 0 || (DATA.GO_FACTORY_SERIES_ID > 0 && Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.SeriesIdIsUnlock(DATA.GO_FACTORY_SERIES_ID)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public bool CanUse
    {
        get
        {
            return !m_isLock;
        }
    }

    /// <summary>
    /// Counts the purchase and adds the exp before any level check, so both grow even at max level.
    /// While TT2Helper.EquipmentCanUpgrade holds and exp covers UPGRADE_EXP, the cost is subtracted
    /// and the entry moves to the next level's row. Example: exp 250 with costs 100 then 120 rises
    /// two levels and leaves 30.
    /// </summary>
    public EResearchUpgradeRes AddExp(int exp)
    {
        m_buyTimes++;
        m_exp += exp;
        Singleton<GameSaver>.Instance.Recoder.m_systemValue.UpgradeEquipmentTimes++;

        if (!TT2Helper.EquipmentCanUpgrade(m_equipmentId))
        {
            m_maxExp = 0;
            return EResearchUpgradeRes.MaxLevel;
        }

        EResearchUpgradeRes backType = EResearchUpgradeRes.AddExp;
        // The loop also stops when m_DATA is null or UPGRADE_EXP is 0 or below; a failed
        // TryGetValue for the next level sets m_DATA to null, which ends it on the next check.
        while (TT2Helper.EquipmentCanUpgrade(m_equipmentId) && m_DATA != null && m_DATA.UPGRADE_EXP > 0 && m_exp >= m_DATA.UPGRADE_EXP)
        {
            m_exp -= m_DATA.UPGRADE_EXP;
            if (DICT_EQUIPMENT.Para.TryGetValue(TT2Helper.EquipmentGetNextLevelId(m_equipmentId), out m_DATA))
            {
                m_equipmentId = m_DATA.ID;
                m_level = m_DATA.LEVEL;
                m_maxExp = m_DATA.UPGRADE_EXP;
                // The result is Upgrade if at least one level was gained, otherwise AddExp.
                backType = EResearchUpgradeRes.Upgrade;
            }
        }
        return backType;
    }

    /// <summary>
    /// Returns true only on the change from locked to unlocked, and flags the entry as new for the
    /// red point count.
    /// </summary>
    public bool Unlock()
    {
        if (m_isLock)
        {
            m_isLock = false;
            m_isNew = true;
            return true;
        }
        return false;
    }

    public void HideRedPoint()
    {
        if (m_isNew)
        {
            m_isNew = false;
        }
    }

    /// <summary>
    /// Price of the next purchase, keyed by m_buyTimes; null when the table has no row for that
    /// count.
    /// </summary>
    public ItemData GetBuyExpConsume()
    {
        RESEARCH_LEVEL_EXP_DATA DATA = null;
        if (DICT_RESEARCH_LEVEL_EXP.Para.TryGetValue(m_buyTimes, out DATA))
        {
            return new ItemData(DATA.NEED_ITEM_ID, DATA.NEED_ITEM_COUNT);
        }
        return null;
    }

    #region ISaveData
    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
        // TryGetValue leaves m_DATA null when the id has no row.
        DICT_EQUIPMENT.Para.TryGetValue(m_equipmentId, out m_DATA);
    }
    #endregion
}

//购买经验返回结果
public class BuyExpRes
{
    public BuyExpRes.EBuyExpRes m_res;
    public int m_seriesId;

    public BuyExpRes()
    {
    }

    public void SetRes(BuyExpRes.EBuyExpRes res)
    {
        m_res = res;
    }

    /// <summary>
    /// Called at the start of each BuyExp so values from a previous call do not carry over in the
    /// shared instance.
    /// </summary>
    public void Reset()
    {
        m_res = EBuyExpRes.Fail;
        m_seriesId = 0;
    }

    public enum EBuyExpRes
    {
        Fail,
        NotData,
        AddExp,
        MaxLevel,
        NotEnoughMoney,
        Upgrade
    }
}






//商店
[Serializable]
public class ObjShop:ISaveData
{
    /// <summary>
    /// Shop rows the player has, each with a price copied from the table when it was added; lookups
    /// by m_shopId are linear.
    /// </summary>
    public List<ObjShopItem> m_shopItems = new List<ObjShopItem>();



    #region ISaveData
    /// <summary>
    /// 首次进入游戏
    /// </summary>
    public void OnFirstEnterGame()
    {
        //只自动解锁X4
        foreach (var shopRow in DICT_SHOP.Para)
        {
            // Only rows with TYPE 4 are added here, and ids already present are skipped, so a
            // repeated call adds no duplicates.
            if (shopRow.Value.TYPE == 4)
            {
                if (!m_shopItems.Exists(x => x.m_shopId == shopRow.Key))
                {
                    ObjShopItem shopItem = new ObjShopItem();
                    shopItem.m_shopId = shopRow.Key;
                    shopItem.m_isNew = true;
                    shopItem.m_price = new ItemData(shopRow.Value.NEED_ITEM_ID, shopRow.Value.NEED_ITEM_COUNT);
                    shopItem.m_unlockTimeStamp = TimeHelper.GetTimeStamp();
                    m_shopItems.Add(shopItem);
                }
            }
        }
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
    }
    #endregion

    public ObjShopItem GetShopItem(int shopId)
    {
        return m_shopItems.Find(x => x.m_shopId == shopId);
    }

    public ObjShopItem GetShopItemByItemId(int itemId)
    {
        // Returns the entry for the first table row selling itemId; that gives null when the row
        // is not among m_shopItems, even if a later row sells the same item.
        foreach (var shopRow in DICT_SHOP.Para)
        {
            if (shopRow.Value.ITEM_ID == itemId)
            {
                return GetShopItem(shopRow.Key);
            }
        }
        return null;
    }

    public bool EnoughItemToBuyItem(int shopId)
    {
        ObjShopItem shopItem = m_shopItems.Find(x => x.m_shopId == shopId);
        if (shopItem != null)
        {
            // Checks the bag against the price saved on the entry, not the current table price.
            if (Singleton<GameSaver>.Instance.Recoder.m_bag.Contains(shopItem.m_price))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Buying needs both the entry and its table row, and a missing one returns a false result
    /// silently. A successful payment records a copy of the price, fires a shop update event and
    /// raises this shop id's buy count by 1. A failed payment shows a shortage tip and plays a
    /// sound.
    /// </summary>
    public ShopBuyItemRes BuyShopItem(int shopId)
    {
        ShopBuyItemRes res = new ShopBuyItemRes();

        ObjShopItem shopItem = m_shopItems.Find(x => x.m_shopId == shopId);
        if (shopItem != null)
        {
            SHOP_DATA DATA = null;
            if (DICT_SHOP.Para.TryGetValue(shopItem.m_shopId, out DATA))
            {
                if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(shopItem.m_price))
                {
                    res.m_res = true;
                    res.m_reduceItem = new ItemData(shopItem.m_price);
                    GameSystem.EventMgr.TriggerEvent(new UpdateCSGameShopItem_HandlerEventArgs(new List<ObjShopItem>() { shopItem }));
                    ItemDataHelper.AddItem(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_buyItems, shopId, 1);
                }
                else
                {
                    TT2Helper.ShowTips($"{TT2Helper.GetPrefabName(shopItem.m_price.m_id)}不足");
                    UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
                }
            }
        }

        return res;
    }

    /// <summary>
    /// Returns early for items that are not briefcases. Otherwise it gathers one upgrade card id
    /// per unlocked building series, spends one briefcase and rolls one reward per listed reward
    /// id. It then grants the rewards, fires an event with them and any building level-up results,
    /// and counts the opening.
    /// </summary>
    public void OpenBriefcase(int itemId)
    {
        if (TT2Helper.GetItemType(itemId) != EItemType.Briefcase)
        {
            return;
        }

        List<int> unlocks = TT2Helper.GetUnlockBuildingSeriesIds();
        List<int> unlockUpgradeCardIds = new List<int>(); //当前系列建筑的升级卡
        foreach (int seriesId in unlocks)
        {
            foreach (var skillRow in DICT_BUILDING_SKILL.Para)
            {
                // The first skill row found for a series supplies that series' card id, hence the
                // break.
                if (TT2Helper.GetSeriesId(skillRow.Key) == seriesId)
                {
                    TT2Helper.AddItem(unlockUpgradeCardIds, skillRow.Value.UPGRADE_CARD_ID);
                    break;
                }
            }
        }

        /*公式：金额 = (等级^2+等级*50+当前军备商店中最贵的武器售价)*单位*/
        if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(itemId, 1))
        {
            BRIEFCASE_DATA DATA = DICT_BRIEFCASE.Para[itemId];
            List<ItemData> rewards = new List<ItemData>();
            foreach (int rewardId in DATA.BRIEFCASE_REWRAD)
            {
                //升级卡掉落概率独立判断，不区分金币和升级卡
                BRIEFCASE_REWARD_DATA REWARD_DATA = DICT_BRIEFCASE_REWARD.Para[rewardId];
                // Each reward id rolls on its own: with probability BUILDING_CARE_PROBABLITY it
                // becomes a random card from the list with a random count from
                // BUILDING_CARD_COUNT, otherwise gold. With no unlocked series the roll is always
                // gold.
                if (unlockUpgradeCardIds.Count > 0 && UnityEngine.Random.Range(0f, 1f) <= REWARD_DATA.BUILDING_CARE_PROBABLITY)
                {
                    rewards.Add(new ItemData(unlockUpgradeCardIds[UnityEngine.Random.Range(0, unlockUpgradeCardIds.Count)], REWARD_DATA.BUILDING_CARD_COUNT[UnityEngine.Random.Range(0, REWARD_DATA.BUILDING_CARD_COUNT.Length)]));
                }
                else
                {
                    var qualityData = DICT_ITEMS.Para[220001];
                    int level = Singleton<GameSaver>.Instance.Recoder.m_char.m_level;
                    // Gold is (level² + 50·level + m_maxPrice) times a random factor between two
                    // server constants, then times GOLD_MULTI rounded up. Example: level 10, max
                    // price 500, factor 1 and multiplier 2 give (100 + 500 + 500) × 2 = 2200.
                    double gold = (level * level + level * 50 + Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_maxPrice) * UnityEngine.Random.Range(DICT_SERVER_CONSTANT.Para[3].VALUE2, DICT_SERVER_CONSTANT.Para[4].VALUE2);
                    gold = Math.Ceiling(gold * DATA.GOLD_MULTI);
                    rewards.Add(new ItemData(EItemId.gold, gold));
                }
            }

            //show reward
            List<BuildingUpgradeRes> buildingLevelUps = new List<BuildingUpgradeRes>();
            foreach (ItemData data in rewards)
            {
                // Building cards go through the building level record so that level-ups can be
                // passed to the reward event; other rewards go to the general item store.
                if (data.m_type == EItemType.BuildingCard)
                {
                    BuildingUpgradeRes res = Singleton<GameSaver>.Instance.Recoder.m_buildingLevel.AddCard(data.m_id, data.m_count);
                    buildingLevelUps.Add(res);
                }
                else
                {
                    Singleton<GameSaver>.Instance.AddItem(data.m_id, data.m_count);
                }
            }

            GameSystem.EventMgr.TriggerEvent(new ShowBriefcaseReward_HandlerEventArgs() { m_brifcaseItemId = itemId, m_rewards = rewards, m_buildingLevelUps = buildingLevelUps });
            ItemDataHelper.AddItem(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_openBriefcase, itemId, 1);
        }
    }
}

//商店单元
[Serializable]
public class ObjShopItem
{
    public int m_shopId;
    /// <summary>
    /// Price copied from the shop table when the entry was created; both the purchase check and the
    /// payment use this saved price.
    /// </summary>
    public ItemData m_price;
    public bool m_isNew;
    public float m_unlockTimeStamp;
}

public class ShopBuyItemRes
{
    /// <summary>
    /// Stays false unless BuyShopItem took the payment.
    /// </summary>
    public bool m_res = false;
    public ItemData m_reduceItem;

    public ShopBuyItemRes()
    {
    }
}



//时间
[Serializable]
public class ObjTime : ISaveData, IPauseGame
{
    /// <summary>
    /// How the current session was entered: Init sets FirstEnterGame or Morrow, and the enter hooks
    /// turn those back into Today.
    /// </summary>
    public EEnterGameTimeType m_enterGameTimeType = EEnterGameTimeType.Today;

    public int m_startGameTimeStamp;
    public int m_exitGameTimeStamp;
    /// <summary>
    /// Seconds between the last exit and the current start, clamped so it is never negative.
    /// </summary>
    public int m_offlineTimeStamp;

    public ObjTime()
    {
    }

    #region ISaveData
    public void OnFirstEnterGame()
    {
        // The first session turns into an ordinary day, as OnMorrowEnterGame does for a new day; left as
        // FirstEnterGame, the next start on the same day would set the whole town up anew.
        if (m_enterGameTimeType == EEnterGameTimeType.FirstEnterGame)
        {
            m_enterGameTimeType = EEnterGameTimeType.Today;
        }
    }

    public void OnMorrowEnterGame()
    {
        if (m_enterGameTimeType == EEnterGameTimeType.Morrow)
        {
            m_enterGameTimeType = EEnterGameTimeType.Today;
        }
    }

    public void OnEnterGame(int offlineSeconds)
    {
    }
    #endregion

    #region IPauseGame
    public void OnApplicationPause()
    {
        SetExitGameTimeStamp();
    }

    /// <summary>
    /// On return from pause, the start time becomes now and the offline time is the gap since the
    /// exit stamp saved at pause; the clamp turns a clock that went backwards into 0. Example:
    /// paused at 1000 and resumed at 1600 gives 600. The day type is not updated here.
    /// </summary>
    public void OnApplicationContinue(int offlineSeconds)
    {
        UnitySingleton<CommonTimeMgr>.Instance.UpdateDateTime();

        m_startGameTimeStamp = TimeHelper.GetTimeStamp();
        m_offlineTimeStamp = Mathf.Clamp(m_startGameTimeStamp - m_exitGameTimeStamp, 0, int.MaxValue);
        Debugger.Log("[dev]继续游戏,离线时间:{0} -> {1} : {2}", TimeHelper.GetDateTime(m_exitGameTimeStamp),
            TimeHelper.GetDateTime(m_startGameTimeStamp),
            TimeHelper.GetDateTime(m_offlineTimeStamp)
        );
    }
    #endregion

    public void SetExitGameTimeStamp()
    {
        int exitGameTimeStamp = TimeHelper.GetTimeStamp();
        // The exit time is stored only when it is later than the start time, so a clock set back
        // keeps the previous exit time.
        if (exitGameTimeStamp > m_startGameTimeStamp)
        {
            m_exitGameTimeStamp = exitGameTimeStamp;
        }
    }

    /// <summary>
    /// 开始新的游戏时间
    /// </summary>
    public void Init()
    {
        m_offlineTimeStamp = 0;
        m_startGameTimeStamp = TimeHelper.GetTimeStamp();
        // A zero exit time means no earlier session: start and exit are set equal, so offline time
        // stays 0.
        if (m_exitGameTimeStamp == 0) //首次进入
        {
            m_startGameTimeStamp = m_exitGameTimeStamp = TimeHelper.GetTimeStamp();
            m_enterGameTimeType = EEnterGameTimeType.FirstEnterGame;
        }
        else if (m_startGameTimeStamp > m_exitGameTimeStamp) //再次进入
        {
            DateTime dtStart = TimeHelper.GetDateTime(m_startGameTimeStamp);
            DateTime dtExit = TimeHelper.GetDateTime(m_exitGameTimeStamp);
            // A different calendar day between exit and start marks the session as Morrow; the
            // same day leaves the saved type as it was.
            if (dtStart.Year != dtExit.Year || dtStart.Month != dtExit.Month || dtStart.Day != dtExit.Day)
            {
                m_enterGameTimeType = EEnterGameTimeType.Morrow;
            }
            // Example: exit at 1000 and start at 4600 give 3600 offline seconds; a start not later
            // than the exit skips this branch and keeps 0.
            m_offlineTimeStamp = Mathf.Clamp(m_startGameTimeStamp - m_exitGameTimeStamp, 0, int.MaxValue);
        }

        Debugger.Log("[dev]进入游戏,初始化游戏时间:{0} -> {1} : {2},{3}",
            TimeHelper.GetDateTime(m_exitGameTimeStamp),
            TimeHelper.GetDateTime(m_startGameTimeStamp),
            TimeHelper.TimeToString_Chinese(m_offlineTimeStamp),
            m_enterGameTimeType);
    }
}
