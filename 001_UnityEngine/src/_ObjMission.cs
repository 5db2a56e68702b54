/*
 * Tracks the player's chain missions. m_missionDatas holds active missions, and m_completeDatas
 * holds those whose rewards were claimed. CheckUnlockNewMission opens the first mission of each
 * kind listed in TT2Helper.MissionKindIds once its unlock condition in DICT_CONTINUE_MISSION
 * holds. PlayerOperation routes gameplay events to the mission types they affect; each
 * ObjMissionData then re-reads its progress from the shared GameSaver record, and
 * Mission_UpdateMission is raised when any progress changed. Complete grants the rewards, moves
 * the mission to the completed list and opens its NEXT_ID successor. Because the table row is not
 * serialized, every loaded mission re-links it in OnEnterGame before progress can be evaluated.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class ObjMission : ISaveData
{

    /// <summary>
    /// Active missions, in the order they were unlocked until Sort reorders them.
    /// </summary>
    public List<ObjMissionData> m_missionDatas = new List<ObjMissionData>();

    /// <summary>
    /// Missions whose rewards were claimed; these are kept so a kind's first mission is not
    /// reopened.
    /// </summary>
    public List<ObjMissionData> m_completeDatas = new List<ObjMissionData>();

    #region ISaveData 成员
    public void OnFirstEnterGame()
    {
        // A new game evaluates every kind once, so missions with the GameStart unlock type appear
        // immediately.
        CheckUnlockNewMission();
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
        // Completed missions are re-linked too; otherwise their m_DATA would stay null after
        // loading.
        foreach (var item in m_missionDatas)
        {
            item.OnEnterGame(offlineSeconds);
        }
        foreach (var item in m_completeDatas)
        {
            item.OnEnterGame(offlineSeconds);
        }
    }

    #endregion

    /// <summary>
    /// 当玩家开始一款游戏或者玩家完成某个任务时刷新
    /// </summary>
    public void CheckUnlockNewMission()
    {
        //检查任务种类第一个是否已经解锁
        foreach (var item in TT2Helper.MissionKindIds)
        {
            //任务已经完成
            if (m_completeDatas.Exists(x => x.m_missionId == item.Value))
            {
                continue;
            }
            //任务已经解锁未完成
            if (m_missionDatas.Exists(x => x.m_DATA.KIND_ID == item.Key))
            {
                // This check uses the kind rather than the id, so any active mission of the kind,
                // including a later step of the chain, blocks reopening the first one.
                continue;
            }
            CONTINUE_MISSION_DATA unlockCTDATA = null;
            if (!DICT_CONTINUE_MISSION.Para.TryGetValue(item.Value, out unlockCTDATA))
            {
                continue;
            }
            // An unlock type not handled below leaves the mission locked.
            bool isunlock = false;
            switch ((EMissionUnlockType)unlockCTDATA.UNLOCK_TYPE)
            {
                case EMissionUnlockType.GameStart:
                    //任务是游戏开始解锁的
                    isunlock = true;
                    break;
                case EMissionUnlockType.UnlockArea:
                    //任务是在解锁第一个地块解锁的
                    isunlock = Singleton<GameSaver>.Instance.Recoder.m_map.m_area.IsUnlockOneArea;
                    break;
                case EMissionUnlockType.UnlockBuildingId:
                    //任务在解锁某建筑后解锁的
                    isunlock = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingIdIsUnlock(unlockCTDATA.UNLOCK_BUILDING_ID);
                    break;
                case EMissionUnlockType.UnlockBusinessman:
                    //任务是解锁某人物后解锁的
                    isunlock = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.BusinessmanIdIsUnlock(unlockCTDATA.UNLOCK_BUSINESSMAN_ID);
                    break;
                case EMissionUnlockType.UnlockCombination:
                    //任务是合成建筑解锁后解锁的
                    isunlock = Singleton<GameSaver>.Instance.Recoder.m_combination.m_datas.Count > 0;
                    break;
                case EMissionUnlockType.UnlockFunc:
                    //任务是在老师功能解锁后解锁的
                    isunlock = Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc((ETeacherOpenFunctionType)unlockCTDATA.UNLOCK_FUNC);
                    break;
            }
            if (isunlock)
            {
                // The constructor already computes progress, so a newly unlocked mission can be
                // completable at once.
                var m_d = new ObjMissionData(item.Value);
                m_missionDatas.Add(m_d);
            }
        }
    }

    /// <summary>
    /// 玩家可操作的行为或系统的事件
    /// </summary>
    public void PlayerOperation(EPlayerOperationType playerOperationType, int id, double count, CellPosition pos)
    {
        // Changes are gathered across all matching missions so that only one update event is
        // raised per call.
        bool updateAny = false;
        switch (playerOperationType)
        {
            case EPlayerOperationType.BuyBuilding://玩家购买了建筑
            case EPlayerOperationType.CombinateBuilding://玩家合成了建筑
            case EPlayerOperationType.MoveBuilding://玩家移动了建筑
            case EPlayerOperationType.ExchangeBuilding://玩家位置交换了建筑
                // Unlocking runs before the progress loop, so missions opened by this same action
                // are also in the list when progress is refreshed.
                CheckUnlockNewMission();
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.BuildingId
                        || item.m_DATA.TYPE == (int)EMissionType.UnlockCombinationCounts
                        || item.m_DATA.TYPE == (int)EMissionType.UnlockEquipment
                        || item.m_DATA.TYPE == (int)EMissionType.Population)
                    {
                        // The id lets item-specific mission types ignore events about other
                        // buildings, items or equipment; counter-based types ignore it.
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.CompleteOrder://玩家完成了订单
                CheckUnlockNewMission();
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.CompleteOrderTimes)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.DigFinishWasteland://玩家挖完了一个荒地
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.DigFinishWasteland)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.Harvest://玩家收获了作物
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.Harvest)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.OpenBriefcase://玩家打开宝箱
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.OpenBriefcase)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.UnlockBuildingId://玩家解锁了建筑
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.BuildingId)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.UnlockMapArea://玩家解锁了土地
                // Unlocking land can satisfy the UnlockArea unlock type, so new missions are
                // checked before area progress is refreshed.
                CheckUnlockNewMission();
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.UnlockArea)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.BusinessmanUpgrade:
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.BusinessmanUpgrade)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.BusinessmanUnlock:
                // A new businessman can only unlock missions here; no progress is refreshed and no
                // update event is raised.
                CheckUnlockNewMission();
                break;
            case EPlayerOperationType.EquipmentAddExp:
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.UnlockEquipment)
                    {
                        updateAny |= item.UpdateProgress(id);
                    }
                }
                break;
            case EPlayerOperationType.UseRage://玩家使用自动搜索次数
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.UseRage)
                    {
                        // These counter missions read a running total, so no filter id is passed
                        // and the default 0 is used.
                        updateAny |= item.UpdateProgress();
                    }
                }
                break;
            case EPlayerOperationType.CharLevelUp:
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.CharLevel)
                    {
                        updateAny |= item.UpdateProgress();
                    }
                }
                break;
            case EPlayerOperationType.MarketBuyOnce:
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.MarketBuyTimes)
                    {
                        updateAny |= item.UpdateProgress();
                    }
                }
                break;
            case EPlayerOperationType.RemoveObstacle://玩家移除障碍
                foreach (var item in m_missionDatas)
                {
                    if (item.m_DATA.TYPE == (int)EMissionType.RemoveObsTimes)
                    {
                        updateAny |= item.UpdateProgress();
                    }
                }
                break;
        }
        if (updateAny)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.Mission_UpdateMission));
        }
    }

    /// <summary>
    /// 直接执行，且死不了
    /// </summary>
    /// <param name="data"></param>
    public CompleteMissionRes Complete(ObjMissionData data)
    {
        // On any rejected call, the result has m_res false and null rewards.
        CompleteMissionRes res = new CompleteMissionRes(false, null);
        if (data != null && !data.m_isComplete && data.CanComplete)
        {
            if (data.Complete())
            {
                //取出奖励
                var rewards = data.GetRewards();
                foreach (var item in rewards)
                {
                    // Each reward is added to the player before the mission changes lists.
                    Singleton<GameSaver>.Instance.AddItem(item);
                }
                res.m_res = true;
                res.m_rewards = rewards;
                // The mission moves from the active list to the completed list, which is what
                // later stops CheckUnlockNewMission from reopening its kind.
                m_missionDatas.Remove(data);
                m_completeDatas.Add(data);
                // The next step of the chain is opened only if NEXT_ID exists in the table; the
                // new mission is appended to the end of the active list.
                if (DICT_CONTINUE_MISSION.Para.ContainsKey(data.m_DATA.NEXT_ID))
                {
                    var newMission = new ObjMissionData(data.m_DATA.NEXT_ID);
                    m_missionDatas.Add(newMission);
                }
            }
        }
        return res;
    }

    /// <summary>
    /// 任务可完成数目
    /// </summary>
    /// <returns></returns>
    public int MissionCanCompleteCount()
    {
        // CanComplete already excludes claimed missions, so this counts active missions waiting to
        // be claimed.
        return m_missionDatas.FindAll(x => x.CanComplete && !x.m_isComplete).Count;
    }

    public int MissionCanCompleteCount(int type)
    {
        // Same count, limited to missions whose SORT matches the given value.
        return m_missionDatas.FindAll(x => x.m_DATA.SORT == type && x.CanComplete && !x.m_isComplete).Count;
    }

    /// <summary>
    /// 获取即将完成的任务
    /// </summary>
    /// <returns></returns>
    public string GetNearCompleteMissionName()
    {
        // The first active mission is always taken as the starting candidate. Later missions
        // replace it only if they are not completable and have a higher progress ratio. For
        // example, with a first mission at 1.0 that is completable and a second at 0.5, the first
        // mission's name is returned. An empty list yields an empty string.
        ObjMissionData ret = null;
        foreach (var item in m_missionDatas)
        {
            if (ret == null)
            {
                ret = item;
                continue;
            }
            if (!item.CanComplete && item.ProgressSlider > ret.ProgressSlider)
            {
                ret = item;
            }
        }
        if (ret == null)
        {
            return string.Empty;
        }
        return ret.m_DATA.NAME;
    }

    /// <summary>
    /// 获取一个随机任务名
    /// </summary>
    /// <returns></returns>
    public string GetRandomMissioName()
    {
        if (m_missionDatas.Count > 0)
        {
            // The int overload of Random.Range excludes the upper bound, so the index is always
            // valid.
            return m_missionDatas[UnityEngine.Random.Range(0, m_missionDatas.Count)].m_DATA.NAME;
        }
        return string.Empty;
    }

    public void Sort()
    {
        m_missionDatas.Sort(new ObjMissionData.ObjContinueMissionData_Comparer());
    }

    /// <summary>
    /// MissionHome missions are searched first: the first completable one is returned at once,
    /// otherwise the one with the highest progress. Mission-sort missions are searched only when no
    /// MissionHome mission is active. The result is null when neither kind is present.
    /// </summary>
    public ObjMissionData GetMainHomeMission()
    {
        ObjMissionData main = null;

        foreach (var item in m_missionDatas)
        {
            if (item.m_DATA.SORT != (int)EMissionSort.MissionHome)
            {
                continue;
            }
            if (item.CanComplete)
            {
                return item;
            }
            else
            {
                if (main == null)
                {
                    main = item;
                }
                else
                {
                    if (item.ProgressSlider > main.ProgressSlider)
                    {
                        main = item;
                    }
                }
            }
        }

        if (main != null)
        {
            return main;
        }

        // main is still null here, so this pass picks from Mission-sort entries alone, using the
        // same rule.
        foreach (var item in m_missionDatas)
        {
            if (item.m_DATA.SORT != (int)EMissionSort.Mission)
            {
                continue;
            }
            if (item.CanComplete)
            {
                return item;
            }
            else
            {
                if (main == null)
                {
                    main = item;
                }
                else
                {
                    if (item.ProgressSlider > main.ProgressSlider)
                    {
                        main = item;
                    }
                }
            }
        }
        return main;
    }
}

/// <summary>
/// One mission's saved progress and target. m_DATA is looked up from m_missionId by InitData on
/// construction and on every load.
/// </summary>
[Serializable]
public class ObjMissionData : ISaveData
{
    /// <summary>
    /// 数据
    /// </summary>
    public int m_missionId;
    /// <summary>
    /// 目前进度
    /// </summary>
    public double m_curProgress;
    [XmlIgnore]
    public double CurProgress
    {
        get
        {
            // Clamped for display; with progress 7 and target 5, this reports 5, while the setter
            // stores the raw value.
            return Math.Min(m_curProgress, m_maxProgres);
        }
        set
        {
            m_curProgress = value;
        }
    }
    /// <summary>
    /// 需要的最大进度
    /// </summary>
    public double m_maxProgres;
    [NonSerialized]
    [XmlIgnore]
    public CONTINUE_MISSION_DATA m_DATA;
    /// <summary>
    /// 是否已经完成任务领取了奖励
    /// </summary>
    public bool m_isComplete;
    [XmlIgnore]
    public float ProgressSlider
    {
        get
        {
            // The ratio uses the clamped progress, so a completed mission with a positive target
            // reads as 1.
            return (float)(CurProgress / m_maxProgres);
        }
    }
    [XmlIgnore]
    public string ProgressTx
    {
        get
        {
            // Renders as "current/target", with each value formatted by ToStringUnit.
            return string.Format("{0}/{1}", CurProgress.ToStringUnit(), m_maxProgres.ToStringUnit());
        }
    }
    /// <summary>
    /// 是否可完成任务获得奖励了
    /// </summary>
    [XmlIgnore]
    public bool CanComplete
    {
        get
        {
            // This check uses the raw progress, not the clamped one, and is false once rewards are
            // claimed.
            return !m_isComplete && m_curProgress >= m_maxProgres;
        }
    }

    public ObjMissionData()
    {
    }

    /// <summary>
    /// InitData must run before UpdateProgress, which needs m_DATA and the target; the default id 0
    /// makes every filtered case refresh.
    /// </summary>
    public ObjMissionData(int missionId)
    {
        m_missionId = missionId;
        InitData();
        UpdateProgress();
    }

    /// <summary>
    /// 更新当前任务进度，进度增加或者减少
    /// </summary>
    /// <param name="id">条件id</param>
    /// <returns></returns>
    public bool UpdateProgress(int id = 0)
    {
        // Once a mission is completable, its progress is frozen, and further calls report no
        // change.
        if (m_DATA == null || CanComplete)
        {
            return false;
        }
        // The earlier value is kept to detect whether this call changed anything.
        var preProgress = m_curProgress;
        switch ((EMissionType)m_DATA.TYPE)
        {
            case EMissionType.BuildingId:
                // An id of 0 forces a refresh; a non-zero id refreshes only when it names this
                // mission's building. The same rule applies to the harvest, equipment and
                // briefcase cases.
                if (id == 0 || (id != 0 && id == m_DATA.BUILDING_ID))
                {
                    this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingIdIsUnlock(m_DATA.BUILDING_ID) ? 1 : 0;
                }
                break;
            case EMissionType.Harvest:
                if (id == 0 || (id != 0 && id == m_DATA.HARVEST_ITEM[0]))
                {
                    // HARVEST_ITEM[0] is the harvested item id, and InitData reads the target
                    // count from HARVEST_ITEM[1].
                    this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_harvestItems.GetCount(m_DATA.HARVEST_ITEM[0]);
                }
                break;
            case EMissionType.UnlockEquipment:
                if (id == 0 || (id != 0 && id == m_DATA.EQUIPMENT_ID))
                {
                    this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_researchSys.EquipmentIdIsUnlock(m_DATA.EQUIPMENT_ID) ? 1 : 0;
                }
                break;
            case EMissionType.MarketBuyTimes:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.MarketBuyTimes;
                break;
            case EMissionType.UseRage:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.UseRageTimes;
                break;
            case EMissionType.CompleteOrderTimes:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.CompleteOrderTimes;
                break;
            case EMissionType.BusinessmanUpgrade:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.BusinessmanIdIsUnlock(m_DATA.BUSINESSMAN_ID) ? 1 : 0;
                break;
            case EMissionType.RemoveObsTimes:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.RemoveObstacleTimes;
                break;
            case EMissionType.CompleteRamdomTimes:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.CompleteEventTimes;
                break;
            case EMissionType.CharLevel:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_char.m_level;
                break;
            case EMissionType.OpenBriefcase:
                if (id == 0 || (id != 0 && id == m_DATA.BRIEFCASE_TIMES[0]))
                {
                    this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_openBriefcase.GetCount(m_DATA.BRIEFCASE_TIMES[0]);
                }
                break;
            case EMissionType.UnlockArea:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_map.m_area.AreaIsUnlock(m_DATA.AREA_ID) ? 1 : 0;
                break;
            case EMissionType.UnlockCombinationCounts:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_combination.CombinationCount;
                break;
            case EMissionType.DigFinishWasteland:
                this.m_curProgress = Singleton<GameSaver>.Instance.Recoder.m_systemValue.DigFinishWasteland;
                break;
            case EMissionType.Population:
                var houseCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_housePeopleCount;
                // Population progress only grows: the highest house count seen is kept even if the
                // current count drops.
                this.m_curProgress = Math.Max(this.m_curProgress, houseCount);
                break;
        }
        // Because the guard at the top returns early once the mission is completable,
        // MissionCanComplete is raised only on the call that reaches the target.
        if (CanComplete)
        {
            //任务可完成了
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.MissionCanComplete));
            return true;
        }
        else
        {
            if (preProgress != m_curProgress)
            {
                return true;
            }
        }
        return false;
    }

    #region ISaveData 成员
    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    public void OnEnterGame(int offlineSeconds)
    {
        InitData();
        UpdateProgress();
    }
    #endregion

    /// <summary>
    /// TryGetValue writes straight into m_DATA, so an unknown id leaves it null and UpdateProgress
    /// then returns false. Yes-or-no conditions target 1, and counter types take their target from
    /// the matching table column.
    /// </summary>
    private void InitData()
    {
        if (DICT_CONTINUE_MISSION.Para.TryGetValue(m_missionId, out m_DATA))
        {
            var type = (EMissionType)m_DATA.TYPE;
            switch (type)
            {
                case EMissionType.BuildingId:
                    this.m_maxProgres = 1;
                    break;
                case EMissionType.Harvest:
                    // Harvest targets need exactly two entries, item id and count; with any other
                    // length, the target is left unchanged and an error is logged.
                    if (m_DATA.HARVEST_ITEM.Length == 2)
                    {
                        this.m_maxProgres = m_DATA.HARVEST_ITEM[1];
                    }
                    else
                    {
                        Debugger.LogError("[wei]id:{0},HARVEST_ITEM填写错误", m_DATA.ID); ;
                    }
                    break;
                case EMissionType.UnlockEquipment:
                    this.m_maxProgres = 1;
                    break;
                case EMissionType.MarketBuyTimes:
                    this.m_maxProgres = m_DATA.MARKET_TIEMS;
                    break;
                case EMissionType.UseRage:
                    this.m_maxProgres = m_DATA.RAGE_TIMES;
                    break;
                case EMissionType.CompleteOrderTimes:
                    this.m_maxProgres = m_DATA.ORDER_TIMES;
                    break;
                case EMissionType.BusinessmanUpgrade:
                    this.m_maxProgres = 1;
                    break;
                case EMissionType.RemoveObsTimes:
                    this.m_maxProgres = m_DATA.REMOVE_OBSTACLES;
                    break;
                case EMissionType.CompleteRamdomTimes:
                    this.m_maxProgres = m_DATA.RANDOM_EVENT_TIMES;
                    break;
                case EMissionType.CharLevel:
                    this.m_maxProgres = m_DATA.CHAR_LEVEL;
                    break;
                case EMissionType.OpenBriefcase:
                    // Briefcase targets use the same two-entry layout: briefcase id, then count.
                    if (m_DATA.BRIEFCASE_TIMES.Length == 2)
                    {
                        this.m_maxProgres = m_DATA.BRIEFCASE_TIMES[1];
                    }
                    else
                    {
                        Debugger.LogError("[wei]id:{0},HARVEST_ITEM填写错误", m_DATA.ID); ;
                    }
                    break;
                case EMissionType.UnlockArea:
                    this.m_maxProgres = 1;
                    break;
                case EMissionType.UnlockCombinationCounts:
                    this.m_maxProgres = m_DATA.COMBINATION_COUNT;
                    break;
                case EMissionType.DigFinishWasteland:
                    this.m_maxProgres = m_DATA.WASTELAND_COUNT;
                    break;
                case EMissionType.Population:
                    this.m_maxProgres = m_DATA.PEOPLE_COUNT;
                    break;
            }
        }
        else
        {
            Debugger.LogError("[wei]初始化任务失败:{0}", m_missionId);
        }
    }

    /// <summary>
    /// 完成任务
    /// </summary>
    /// <returns></returns>
    public bool Complete()
    {
        // The mission is marked claimed only once; a second call returns false, which is how
        // ObjMission.Complete avoids granting rewards twice.
        if (CanComplete && !m_isComplete)
        {
            m_isComplete = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取奖励
    /// </summary>
    /// <returns></returns>
    public List<ItemData> GetRewards()
    {
        var ret = new List<ItemData>();
        // REWARD_ID and REWARD_COUNT are parallel arrays read by the same index.
        for (int i = 0; i < m_DATA.REWARD_ID.Length; i++)
        {
            ret.AddItem(m_DATA.REWARD_ID[i], m_DATA.REWARD_COUNT[i]);
        }
        return ret;
    }

    /// <summary>
    /// Orders completable missions first by table ID, then the rest by progress ratio descending,
    /// with ties broken by ID. For example, completable id 5, id 3 at 0.8, id 7 at 0.8 and id 1 at
    /// 0.2 sort as 5, 3, 7, 1.
    /// </summary>
    public class ObjContinueMissionData_Comparer : IComparer<ObjMissionData>
    {
        public int Compare(ObjMissionData x, ObjMissionData y)
        {
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            if (x.CanComplete && y.CanComplete)
            {
                return x.m_DATA.ID.CompareTo(y.m_DATA.ID);
            }
            else if (x.CanComplete)
            {
                return -1;
            }
            else if (y.CanComplete)
            {
                return 1;
            }
            if (y.ProgressSlider == x.ProgressSlider)
            {
                return x.m_DATA.ID.CompareTo(y.m_DATA.ID);
            }
            return y.ProgressSlider.CompareTo(x.ProgressSlider);
        }
    }
}


/// <summary>
/// Result of ObjMission.Complete; m_rewards is null when m_res is false.
/// </summary>
public class CompleteMissionRes
{
    public bool m_res;
    public List<ItemData> m_rewards;

    public CompleteMissionRes(bool res, List<ItemData> rewards)
    {
        m_res = res;
        m_rewards = rewards;
    }
}
