/*
 * Creates and tracks one daily mission. When the game is entered, CreateNewMission makes a
 * mission, unless the feature is locked or the current mission has not expired. It picks up to
 * three buildings, one from each unlocked factory series, and turns each into a building-count
 * goal plus a collection goal for that building's product. The reward is a configured item plus
 * gold priced from those goals. PlayerOperation sends buy, combine and harvest progress to the
 * matching goals, then UpdateMissionComdition checks them again. CompleteMission pays the reward
 * once and saves to memory.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
[Serializable]
public class ObjDailyMissionMgr : ISaveData
{
    /// <summary>
    /// Ids start at 10000 and go up by one for each mission created. This field is saved with the
    /// object, so ids keep rising across sessions.
    /// </summary>
    public int m_missionIdCounter = 10000;
    /// <summary>
    /// Only one mission exists at a time. It is null until the first successful creation, and it
    /// stays null when creation finds nothing to ask for.
    /// </summary>
    public ObjDailyMissionData m_mission;

    public void OnFirstEnterGame()
    { }

    public void OnMorrowEnterGame()
    { }

    public void OnEnterGame(int offlineSeconds)
    {
        CreateNewMission();
    }

    public void CreateNewMission()
    {
        // Nothing happens until the daily mission function is in the unlocked system values.
        if (!GameSaver.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.DailyMission))
        {
            return;
        }
        //每天0点刷新一次
        if (m_mission != null)
        {
            // Before its expiry stamp the current mission is kept and the call returns. Once it
            // has expired, it is dropped even if it is unfinished or its reward is unclaimed.
            if (TimeHelper.GetTimeStamp() >= m_mission.m_outOfDateTimeStamp)
            {
                m_mission = null;
            }
            else
            {
                return;
            }
        }

        // The number of goals is three, or the number of unlocked series if that is smaller. With
        // two series it is 2, and with none no mission is made.
        int missionNum = 3;
        if (GameSaver.Instance.Recoder.m_char.m_unlockFactorySeriesIds.Count < missionNum)
        {
            missionNum = GameSaver.Instance.Recoder.m_char.m_unlockFactorySeriesIds.Count;
        }
        if (missionNum <= 0)
        {
            return;
        }

        List<int> canAddBuildingLevelList = new List<int>();
        List<int> maxLevelBuildingList = new List<int>();
        int maxLevelId;
        // Each unlocked series gives its highest-level building id. Those already at level 7 are
        // sorted apart from those that can still level up.
        foreach (int seriesId in GameSaver.Instance.Recoder.m_char.m_unlockFactorySeriesIds)
        {
            maxLevelId = GameSaver.Instance.Recoder.m_map.GetMaxLevelBuildingIdBySeriesId(seriesId);
            if(TT2Helper.GetBuildingLevel(maxLevelId) == 7)
            {
                TT2Helper.AddItem(maxLevelBuildingList, maxLevelId);
            }
            else
            {
                TT2Helper.AddItem(canAddBuildingLevelList, maxLevelId);
            }
        }

        
        //随机系列
        //优先选择没达到最高等级的系列, 显示建筑等级
        List<int> randomSeriesIds = new List<int>();
        // Buildings below level 7 are preferred. For example, with three goals, one building below
        // level 7 and four at level 7, the one is kept and two are drawn at random from the four.
        if (canAddBuildingLevelList.Count >= missionNum)
        {
            randomSeriesIds = TT2Helper.GetRandomList<int>(canAddBuildingLevelList, missionNum);
        }
        else
        {
            // This uses the below-level-7 list itself, so AddRange appends to it. Both lists are
            // locals, so nothing outside this method sees the change.
            randomSeriesIds = canAddBuildingLevelList;
            List<int> pickedMaxLevelIds = TT2Helper.GetRandomList(maxLevelBuildingList, missionNum - randomSeriesIds.Count);
            if (pickedMaxLevelIds != null && pickedMaxLevelIds.Count > 0)
                randomSeriesIds.AddRange(pickedMaxLevelIds);
        }
        //防止数量大于3
        if (randomSeriesIds.Count > 3)
            randomSeriesIds = randomSeriesIds.GetRange(0, 3);

        if (randomSeriesIds == null || randomSeriesIds.Count == 0)
        {
            return;
        }

        

        List<ObjDailyMissionCondition> missionConditions = new List<ObjDailyMissionCondition>();
        //当前草稿的售价
        double resPrice = 0;
        foreach (int seriesId in randomSeriesIds)
        {
            //随机生成条件
            int maxLevel = TT2Helper.GetBuildingLevel(seriesId);
            // Unity's integer Random.Range leaves out its upper bound. So for a building at level
            // 5 the goal level is 1 to 4, and a bound of 1 gives 1.
            int level = UnityEngine.Random.Range(1, maxLevel);
            int buildingId = TT2Helper.GetBuildingIdByLevel(seriesId, level);
            int count = 0;
            // The count range depends on the level. Level 1 reads constant 23004, levels 2 to 4
            // read 23005, and higher levels read 23006. Each is a VALUE4 pair whose upper value is
            // never reached.
            switch (level)
            {
                case 1:
                    count = UnityEngine.Random.Range(DICT_SERVER_CONSTANT.Para[23004].VALUE4[0], DICT_SERVER_CONSTANT.Para[23004].VALUE4[1]);
                    break;
                case 2:
                case 3:
                case 4:
                    count = UnityEngine.Random.Range(DICT_SERVER_CONSTANT.Para[23005].VALUE4[0], DICT_SERVER_CONSTANT.Para[23005].VALUE4[1]);
                    break;
                default:
                    count = UnityEngine.Random.Range(DICT_SERVER_CONSTANT.Para[23006].VALUE4[0], DICT_SERVER_CONSTANT.Para[23006].VALUE4[1]);
                    break;
            }

            BUILDING_FACTORY_DATA factoryData = null;
            // A building with no factory data adds no goals. Every other building adds exactly
            // two: a building-count goal and a collection goal for its product.
            if (DICT_BUILDING_FACTORY.Para.TryGetValue(buildingId, out factoryData))
            {
                ObjDailyMissionCondition_BuildingLevel conditionBuilding = new ObjDailyMissionCondition_BuildingLevel()
                {
                    m_buildingId = buildingId,
                    m_needBuildingCount = count
                };
                missionConditions.Add(conditionBuilding);


                int buildingCount = GameSaver.Instance.Recoder.m_map.m_buildCountRecoder.OrderGetBuildingCount(factoryData.PRODUCT_ID);
                double itemCount = GameSaver.Instance.Recoder.m_bag.GetItemCount(factoryData.PRODUCT_ID);
                double need = TT2Helper.OrderGetItemCount(factoryData.PRODUCT_ID, buildingCount, itemCount);
                // The collection target is the order-sized amount for the product, given the
                // current building count and stock. It is scaled by constant 23002 and rounded to
                // a whole number.
                need = Math.Round(need * DICT_SERVER_CONSTANT.Para[23002].VALUE2);
                resPrice += need * TT2Helper.ItemCardBusinessmanSellPrice(factoryData.PRODUCT_ID);

                //记录此处所需物件数量
                ObjDailyMissionCondition_Collection condition_Collection = new ObjDailyMissionCondition_Collection() { m_needItem = new ItemData(factoryData.PRODUCT_ID, need) };
                missionConditions.Add(condition_Collection);
            }
        }

        //任务条件不为空
        if (missionConditions.Count == 0)
        {
            return;
        }

        // The gold reward is the summed sell value of all collection targets times constant 23003.
        // For example, targets worth 200 and 300 with a factor of 0.5 give 250 gold.
        resPrice *= DICT_SERVER_CONSTANT.Para[23003].VALUE2;


        List<ItemData> reward = new List<ItemData>()
        {
            new ItemData(DICT_SERVER_CONSTANT.Para[23001].VALUE4[0],DICT_SERVER_CONSTANT.Para[23001].VALUE4[1]),
            new ItemData(EItemId.gold,resPrice)
        };


        //创建任务
        ObjDailyMissionData newMission = new ObjDailyMissionData();
        newMission.m_missionId = m_missionIdCounter++;
        newMission.m_createTimeStamp = TimeHelper.GetTimeStamp();
        //明天0点
        newMission.m_outOfDateTimeStamp = TimeHelper.GetTimeStamp(new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(1));
        newMission.m_conditions = missionConditions;
        newMission.m_reward = reward;
        m_mission = newMission;

        // The flags are checked at once, so listeners of the event below see a mission whose
        // can-complete flag is already set.
        UpdateMissionComdition();

        Debugger.Log("[dev]创建每日任务");
        GameSystem.EventMgr.TriggerEvent(new UpdateDailyMission_Args());
    }

    //更新任务的完成状态
    public void UpdateMissionComdition()
    {
        // Once a mission is completed its flags are frozen and no longer checked.
        if (m_mission == null || m_mission.m_isComplete)
        {
            return;
        }

        bool lastCanComplte = m_mission.m_canComplete;
        m_mission.m_conditions.ForEach(x => x.CheckCondition());
        // The mission can be completed only when every goal reports enough.
        if (m_mission.m_conditions.Exists(x => !x.m_isEnough))
        {
            m_mission.m_canComplete = false;
        }
        else
        {
            m_mission.m_canComplete = true;
        }
        // Listeners are told only when the can-complete flag changes, not on each step of
        // progress.
        if(lastCanComplte != m_mission.m_canComplete)
        {
            Debugger.Log("[dev]更新每日任务");
            GameSystem.EventMgr.TriggerEvent(new UpdateDailyMission_Args());
        }
    }

    //完成任务
    public CompleteDailyMissionRes CompleteMission()
    {
        CompleteDailyMissionRes res = new CompleteDailyMissionRes();
        // On failure the result keeps its defaults: m_res is false and the reward list is empty.
        if (m_mission == null || m_mission.m_isComplete || !m_mission.m_canComplete)
        {
            Debugger.Log("[dev]完成每日任务失败,已完成任务");
            return res;
        }

        m_mission.m_conditions.ForEach(x => x.CheckCondition());
        if (!m_mission.m_canComplete)
        {
            Debugger.Log("[dev]完成每日任务失败,任务未完成");
            return res;
        }
        
        //完成任务领取奖励
        Debugger.Log("[dev]完成每日任务");
        // Clearing can-complete as well as setting complete makes any later call stop at the first
        // guard, so the reward is paid only once.
        m_mission.m_isComplete = true;
        m_mission.m_canComplete = false;

        foreach (var rew in m_mission.m_reward)
        {
            GameSaver.Instance.AddItem(rew);
        }

        res.m_res = true;
        // The result holds the mission's own reward list, not a copy.
        res.m_rewards = m_mission.m_reward;

        GameSystem.EventMgr.TriggerEvent(new UpdateDailyMission_Args());
        GameSaver.Instance.SaveToMemory();
        return res;
    }

    //这个接口中的count都传正值
    public void PlayerOperation(EPlayerOperationType type, int id, double count)
    {
        if (m_mission == null)
        {
            return;
        }

        // Every goal is offered the operation, and a goal adds the count only when the id matches
        // its building or item. So a single harvest can advance more than one collection goal for
        // the same product.
        foreach (ObjDailyMissionCondition e_condition in m_mission.m_conditions)
        {
            switch (type)
            {
                // Buying and combining both count toward building goals, and harvesting counts
                // toward collection goals. Other operation types change no goal, but the check
                // below still runs.
                case EPlayerOperationType.BuyBuilding:
                case EPlayerOperationType.CombinateBuilding:
                    if (e_condition.m_conditionType == EDailyMissionConditionType.BuildingLevel)
                    {
                        e_condition.UpdateCondition(id, count);
                    }
                    break;
                case EPlayerOperationType.Harvest:
                    if (e_condition.m_conditionType == EDailyMissionConditionType.Collection)
                    {
                        e_condition.UpdateCondition(id, count);
                    }
                    break;
            }
        }

        UpdateMissionComdition();
    }
}

[Serializable]
public class ObjDailyMissionData
{
    //任务id
    public int m_missionId;
    //任务创建时间, 需要自行确定明日零点刷新
    public int m_createTimeStamp;
    //任务过期时间
    public int m_outOfDateTimeStamp;
    //任务条件
    public List<ObjDailyMissionCondition> m_conditions;
    //任务奖励
    public List<ItemData> m_reward;
    //是否可以完成
    public bool m_canComplete;
    //是否已完成
    public bool m_isComplete;
}

//每日任务条件
[Serializable]
[XmlInclude(typeof(ObjDailyMissionCondition_BuildingLevel))]
[XmlInclude(typeof(ObjDailyMissionCondition_Collection))]
public class ObjDailyMissionCondition
{
    //任务条件id
    public int m_missionConditionId;

    //条件类型
    public EDailyMissionConditionType m_conditionType;

    //是否满足
    public bool m_isEnough;

    /// <summary>
    /// XmlSerializer needs this empty constructor. The XmlInclude attributes on this class let it
    /// store the two subclasses in lists typed as the base class. A new goal type needs its own
    /// attribute there.
    /// </summary>
    public ObjDailyMissionCondition() { }

    public ObjDailyMissionCondition(EDailyMissionConditionType conditionType)
    {
        m_conditionType = conditionType;
    }

    //根据现有的建筑, 资源来更新任务(每次任务有新进度就调用)
    public virtual void CheckCondition()
    {

    }

    /// <summary>
    /// 玩家操作回调
    /// </summary>
    /// <param name="id">操作对象id</param>
    /// <param name="count">操作数量</param>
    public virtual void UpdateCondition(int id, double count)
    {

    }
}

//拥有指定等级建筑数
[Serializable]
public class ObjDailyMissionCondition_BuildingLevel : ObjDailyMissionCondition
{
    //建筑id
    public int m_buildingId;
    //所需建筑数量
    public double m_needBuildingCount;
    //目前拥有数量
    public double m_buildingCount;

    /// <summary>
    /// The subclass constructors set the goal type, which PlayerOperation uses to decide which
    /// operations reach the goal.
    /// </summary>
    public ObjDailyMissionCondition_BuildingLevel() : base(EDailyMissionConditionType.BuildingLevel) { }

    public override void CheckCondition()
    {
        // m_buildingCount starts at zero and grows only through UpdateCondition. So only buildings
        // bought or combined after the mission was created count here, not those already owned.
        m_isEnough = m_buildingCount >= m_needBuildingCount;
    }

    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="id">buildingId</param>
    public override void UpdateCondition(int id, double count)
    {
        if(m_buildingId == id)
        {
            m_buildingCount += count;
        }
    }

}

//累积采集数量
[Serializable]
public class ObjDailyMissionCondition_Collection : ObjDailyMissionCondition
{
    //物件
    public ItemData m_needItem;
    //累积数量记数
    public double m_collectionCount;

    public ObjDailyMissionCondition_Collection() : base(EDailyMissionConditionType.Collection) { }

    public override void CheckCondition()
    {
        // This also counts only harvests made after creation. They are compared with the rounded
        // target stored in m_needItem.
        m_isEnough = m_collectionCount >= m_needItem.m_count;
    }

    public override void UpdateCondition(int id, double count)
    {
        if(id == m_needItem.m_id)
        {
            m_collectionCount += count;
        }
    }
}

/// <summary>
/// CompleteMission returns this object unchanged, with its defaults, whenever it refuses.
/// </summary>
public class CompleteDailyMissionRes
{
    public bool m_res = false;
    public List<ItemData> m_rewards = new List<ItemData>();
}
