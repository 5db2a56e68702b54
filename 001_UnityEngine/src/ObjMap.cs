/*
 * Holds the saved state of the building map and keeps it in step with the game's entry points. On
 * entry it passes the call on to the stage, the area, the build-count recorder and each building.
 * It then adds offline factory output to m_offlineItem through CalculateOfflineEarning, and turns
 * empty Space cells into obstacles in proportion to the offline time. OnFirstEnterStage fills each
 * free cell inside the stage bounds with a building chosen from the tables, while MemoryToFile
 * rebuilds the list from a MapData snapshot. The query methods scan m_buildingDatas by position,
 * building id or product id, and GetOfflineItems pays out the gathered items and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GAME;


[Serializable]
public partial class ObjMap : ISaveData, IPauseGame
{
    public int m_row = 7;
    public int m_col = 7;
    /// <summary>
    /// Total people across all houses, recomputed from scratch by UpdatePeopleCount.
    /// </summary>
    public int m_housePeopleCount;
    /// <summary>
    /// Total posts across all factories, recomputed from scratch by UpdatePeopleCount.
    /// </summary>
    public int m_factoryPostCount;

    public ObjStage m_stage = new ObjStage();
    public ObjMapTime m_mapTime = new ObjMapTime();
    public ObjBuildingUnlockRecoder m_unlockRecoder = new ObjBuildingUnlockRecoder();
    public ObjMapArea m_area = new ObjMapArea();
    public ObjAlreadyBuildingCountRecoder m_buildCountRecoder = new ObjAlreadyBuildingCountRecoder();
    /// <summary>
    /// Lookups match on m_pos x and z and return the first hit, so each cell is expected to hold
    /// one entry.
    /// </summary>
    public List<ObjBuildingBase> m_buildingDatas = new List<ObjBuildingBase>();
    /// <summary>
    /// Offline output waiting to be collected: CalculateOfflineEarning adds to it, and
    /// GetOfflineItems pays it out and clears it.
    /// </summary>
    public List<ItemData> m_offlineItem = new List<ItemData>();

    /// <summary>
    /// The list is cleared before OnFirstEnterStage so that every stage cell gets a fresh building.
    /// The buildings it creates then receive their own first-entry call.
    /// </summary>
    public void OnFirstEnterGame()
    {
        m_stage.OnFirstEnterGame();
        m_area.OnFirstEnterGame();
        m_buildCountRecoder.OnFirstEnterGame();
        m_buildingDatas.Clear();
        OnFirstEnterStage();

        foreach (ObjBuildingBase data in m_buildingDatas)
            data.OnFirstEnterGame();
    }

    /// <summary>
    /// Unlike the other entry calls, m_stage receives no next-day call here.
    /// </summary>
    public void OnMorrowEnterGame()
    {
        m_area.OnMorrowEnterGame();
        m_buildCountRecoder.OnMorrowEnterGame();

        foreach (ObjBuildingBase data in m_buildingDatas)
            data.OnMorrowEnterGame();
    }

    /// <summary>
    /// Parts and buildings are updated first, then offline earnings are added, and only then are
    /// obstacles placed on empty cells.
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        m_area.OnEnterGame(offlineSeconds);
        m_stage.OnEnterGame(offlineSeconds);
        m_buildCountRecoder.OnEnterGame(offlineSeconds);
        foreach (ObjBuildingBase data in m_buildingDatas)
            data.OnEnterGame(offlineSeconds);

        CalculateOfflineEarning(offlineSeconds);

        #region 生成随机障碍物:离线以后,按离线时长随机生成一些障碍物
        // Skipped when there was no offline time or while teaching is active.
        if (offlineSeconds > 0 && !Singleton<GameSaver>.Instance.Recoder.m_teacher.IsTeaching)
        {
            int obsCount = 0;
            List<ObjBuildingBase> spaceDatas = m_buildingDatas.FindAll(x => TT2Helper.GetBuildingType(x.m_buildingId) == EBuildingType.Space).ToList();
            if (spaceDatas.Count > 0)
            {
                // The count is offline seconds divided by constant 5102, rounded down, then capped
                // at constant 5101. For example, with 5102 at 3600, an absence of 7200 seconds
                // gives 2 obstacles before the cap is applied.
                int createCount = (int)((float)offlineSeconds / (float)DICT_SERVER_CONSTANT.Para[5102].VALUE1);
                if (createCount > 0)
                {
                    int limit = DICT_SERVER_CONSTANT.Para[5101].VALUE1;
                    if (createCount > limit)
                        createCount = limit;

                    // Each picked space is removed from the pool, so no cell is chosen twice, and
                    // the loop also stops when the spaces run out. The obstacle keeps the cell's
                    // position and is added at the end of the list.
                    while (obsCount < createCount && spaceDatas.Count > 0)
                    {
                        ObjBuildingBase spaceData = spaceDatas[UnityEngine.Random.Range(0, spaceDatas.Count)];
                        spaceDatas.Remove(spaceData);
                        m_buildingDatas.Remove(spaceData);
                        m_buildingDatas.Add(new ObjBuilding_Obs(spaceData.m_pos, TT2Helper.GetObstacleBuildingLv1()));
                        ++obsCount;
                    }
                }
            }
            Debugger.Log("[wei]生成离线障碍物数量:{0}", obsCount);
        }
        #endregion
    }

    public void OnApplicationPause()
    {

    }

    /// <summary>
    /// Resuming only adds offline earnings; unlike OnEnterGame, it places no obstacles.
    /// </summary>
    public void OnApplicationContinue(int offlineSeconds)
    {
        CalculateOfflineEarning(offlineSeconds);
    }

    //进入新关
    public void OnFirstEnterStage()
    {
        // Walks every cell from LEFT to RIGHT and BOTTOM to TOP inclusive and skips cells that are
        // already occupied, so a call after a stage unlock fills only the new cells. With no stage
        // data, only the next-area update runs.
        if (m_stage.StageData != null)
        {
            int buildingId;
            CellPosition cellPos;
            ObjBuildingPosition pos;
            ObjBuildingBase data;
            BUILDING_HOUSE_DATA houseData;
            PEOPLE_DATA peopleData;

            for (int x = m_stage.StageData.LEFT; x <= m_stage.StageData.RIGHT; ++x)
                for (int z = m_stage.StageData.BOTTOM; z <= m_stage.StageData.TOP; ++z)
                {
                    if (!m_buildingDatas.Exists(buildingData => buildingData.m_pos.m_x == x && buildingData.m_pos.m_z == z))
                    {
                        buildingId = 0;
                        cellPos = new CellPosition(x, z);

                        // buildingId is always 0 at this point; a skill building whose configured
                        // POSITION matches this cell takes the cell first.
                        if (buildingId == 0)
                        {
                            foreach (var pair in DICT_BUILDING_SKILL.Para)
                            {
                                if (TT2Helper.EqualsPos(cellPos, pair.Value.POSITION))
                                {
                                    buildingId = pair.Key;
                                    break;
                                }
                            }
                        }

                        // Otherwise, cells in area 2 or higher get the building id from constant
                        // 21000. Lower-area cells without a skill keep id 0, so their type is
                        // whatever GetBuildingType gives for 0.
                        if (buildingId == 0 && cellPos.areaId >= 2)
                        {
                            buildingId = DICT_SERVER_CONSTANT.Para[21000].VALUE1;
                        }

                        pos = new ObjBuildingPosition(cellPos);
                        data = null;
                        switch (TT2Helper.GetBuildingType(buildingId))
                        {
                            case EBuildingType.Space:
                                data = new ObjBuilding_Space(pos);
                                break;
                            case EBuildingType.House:
                                houseData = null;
                                peopleData = null;
                                // A house is created only when both its house row and its people
                                // row exist; otherwise continue leaves the cell empty.
                                if (!DICT_BUILDING_HOUSE.Para.TryGetValue(buildingId, out houseData)
                                    ||
                                    !DICT_PEOPLE.Para.TryGetValue(houseData.PEOPLE_ID, out peopleData))
                                    continue;
                                data = new ObjBuilding_House(buildingId, pos);
                                break;
                            case EBuildingType.Wasteland:
                                // New wasteland starts locked, with a dig start stamp of
                                // int.MaxValue and a finish stamp of 0.
                                data = new ObjBuilding_Wasteland(pos, buildingId, true, int.MaxValue, 0);
                                break;
                            case EBuildingType.Factory:
                                data = new ObjBuilding_Factory(pos, buildingId, 0f, 0d);
                                break;
                            case EBuildingType.Obstacle:
                                data = new ObjBuilding_Obs(pos, buildingId);
                                break;
                            case EBuildingType.Skill:
                                // New skill buildings start with zeroed timers and in the Lock
                                // state.
                                data = new ObjBuilding_Skill(pos, buildingId, 0f, 0f, 0, 0);
                                ((ObjBuilding_Skill)data).m_state = ESkillBuildingState.Lock;
                                break;
                            // Any other type leaves the cell empty.
                            default:
                                continue;
                        }
                        // Every building placed here starts with a combination count of 1.
                        data.m_combinationCount = 1;
                        m_buildingDatas.Add(data);
                    }
                }
        }

        // Runs even when there is no stage data.
        m_area.UpdateNextAreaData();
    }

    /// <summary>
    /// Replaces the whole building list with one built from the snapshot; a null snapshot leaves
    /// everything unchanged. Each entry's type comes from its prefab id, and only the type-specific
    /// fields plus the combination counts and built days are copied. The method ends with
    /// UpdatePeopleCount, so the house and factory totals match the new list.
    /// </summary>
    public void MemoryToFile(MapData mapData)
    {
        if (mapData == null) return;
        m_buildingDatas.Clear();

        ObjBuildingPosition pos;
        ObjBuildingBase data;
        int buildingId;

        foreach (var data_Base in mapData.m_buildingDatas)
        {
            pos = new ObjBuildingPosition(data_Base.m_pos);
            data = null;
            buildingId = data_Base.m_BUILDING_DATA.m_prefabId;
            switch (TT2Helper.GetBuildingType(buildingId))
            {
                case EBuildingType.Space:
                    data = new ObjBuilding_Space(pos);
                    break;
                case EBuildingType.House:
                    var houseData = (BuildingData_House)data_Base;
                    data = new ObjBuilding_House(buildingId, pos);
                    break;
                case EBuildingType.Wasteland:
                    var wasteData = data_Base as BuildingData_Wasteland;
                    data = new ObjBuilding_Wasteland(pos, buildingId, wasteData.m_obsIsLock, wasteData.m_digStartTimeStamp, wasteData.m_digFinishTimeStamp);
                    break;
                case EBuildingType.Factory:
                    var factoryData = (BuildingData_Factory)data_Base;
                    data = new ObjBuilding_Factory(pos, buildingId, factoryData.m_resProgress.m_periodTime, factoryData.ProductionCount);
                    break;
                case EBuildingType.Obstacle:
                    var obsData = (BuildingData_Obstacle)data_Base;
                    data = new ObjBuilding_Obs(pos, buildingId);
                    break;
                case EBuildingType.Skill:
                    var skillData = data_Base as BuildingData_Skill;
                    int skillCoolDown = 0;
                    int skillCoolDownTimeStamp = skillData.GetCoolDownTimeStamp(out skillCoolDown);
                    data = new ObjBuilding_Skill(pos, buildingId, skillData.GetRepairSeconds(), skillData.GetSkillDuration(), skillCoolDown, skillCoolDownTimeStamp);
                    ((ObjBuilding_Skill)data).m_state = skillData.m_stateMgr.State;
                    break;
                // Entries of any other type are dropped from the rebuilt list.
                default:
                    continue;
            }
            
            data.m_combinationCount = data_Base.m_combinationCount;
            data.m_lastCombinationCount = data_Base.m_lastCombinationCount;
            data.m_builtDays = data_Base.m_builtDays;

            m_buildingDatas.Add(data);
        }
        m_mapTime.m_nowTime = mapData.m_mapTime.m_nowTime;
        UpdatePeopleCount();
    }

    //离线收益
    private void CalculateOfflineEarning(int offlineSeconds)
    {
        // Nothing is earned unless the absence is longer than constant 8005.
        if (offlineSeconds > DICT_SERVER_CONSTANT.Para[8005].VALUE1)
        {
            int firstSeconds = 0;
            int secondSenconds = 0;
            int thirdSeconds = 0;
            // Splits the absence into up to three bands, each paid at its own VALUE2 rate. For
            // example, with 8001 = 3600, 8002 = 7200 and 8003 = 10800, an absence of 14400 seconds
            // gives 3600, 7200 and 14400 - 10800 = 3600. An absence of 5000 seconds gives 3600 and
            // 1400, and one of 2000 seconds gives 2000 alone.
            if (offlineSeconds >= DICT_SERVER_CONSTANT.Para[8001].VALUE1)
            {
                firstSeconds = DICT_SERVER_CONSTANT.Para[8001].VALUE1;
                if (offlineSeconds >= DICT_SERVER_CONSTANT.Para[8002].VALUE1 + DICT_SERVER_CONSTANT.Para[8001].VALUE1)
                {
                    secondSenconds = DICT_SERVER_CONSTANT.Para[8002].VALUE1;
                    thirdSeconds = offlineSeconds - DICT_SERVER_CONSTANT.Para[8003].VALUE1;
                }
                else
                    secondSenconds = offlineSeconds - DICT_SERVER_CONSTANT.Para[8001].VALUE1;
            }
            else
                firstSeconds = offlineSeconds;

            Debugger.Log("[wei]离线时间段:{0},{1},{2}", firstSeconds, secondSenconds, thirdSeconds);
            
            //遍历计算每个工厂的离线收益
            BUILDING_FACTORY_DATA factoryData = null;
            int offlineItemCount;
            foreach (ObjBuildingBase factoryBuildingData in m_buildingDatas)
            {
                if (TT2Helper.GetBuildingType(factoryBuildingData.m_buildingId) == EBuildingType.Factory)
                {
                    factoryData = null;
                    // Rates come from the row whose id TT2Helper.GetBuildingLevelMaxId returns for
                    // this building, not from the row for its own id.
                    if (DICT_BUILDING_FACTORY.Para.TryGetValue(TT2Helper.GetBuildingLevelMaxId(factoryBuildingData.m_buildingId), out factoryData))
                    {
                        offlineItemCount = 0;
                        if (firstSeconds > 0)
                        {
                            // For each band, the number of whole work periods (rounded down) is
                            // multiplied by PRODUCT_COUNT and the band's VALUE2, then rounded up.
                            // For example, 3600 seconds with a 600-second period, 2 items per
                            // period and a rate of 1 gives 6 × 2 × 1 = 12.
                            offlineItemCount += Mathf.CeilToInt(Mathf.FloorToInt((float)firstSeconds / (float)factoryData.WORK_PERIOD) * factoryData.PRODUCT_COUNT * DICT_SERVER_CONSTANT.Para[8001].VALUE2);
                        }
                        if (secondSenconds > 0)
                        {
                            offlineItemCount += Mathf.CeilToInt(Mathf.FloorToInt((float)secondSenconds / (float)factoryData.WORK_PERIOD) * factoryData.PRODUCT_COUNT * DICT_SERVER_CONSTANT.Para[8002].VALUE2);
                        }
                        if (thirdSeconds > 0)
                        {
                            offlineItemCount += Mathf.CeilToInt(Mathf.FloorToInt((float)thirdSeconds / (float)factoryData.WORK_PERIOD) * factoryData.PRODUCT_COUNT * DICT_SERVER_CONSTANT.Para[8003].VALUE2);
                        }

                        if (offlineItemCount > 0)
                        {
                            // m_offlineItem is not cleared here, so items not yet collected
                            // through GetOfflineItems stay in it and this absence's output is
                            // added to them.
                            ItemDataHelper.AddItem(m_offlineItem, factoryData.PRODUCT_ID, offlineItemCount);
                        }
                    }
                }
            }

            // The popout is raised whenever the list has entries, including items left over from
            // an earlier absence.
            if (m_offlineItem.Count == 0)
            {
                Debugger.Log("[wei]没有离线收益");
                return;
            }
            else
            {
                string str = "[wei]离线收益:\n";
                foreach (var itemData in m_offlineItem)
                {
                    if (itemData.m_count > 0)
                    {
                        str += string.Format("{0}个{1}\n", itemData.m_count, itemData.m_name);
                    }
                }
                Debugger.Log(str);
                GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.OfflineReward));
            }
        }
    }

    /// <summary>
    /// Returns the first building at that cell, or null when the cell is empty.
    /// </summary>
    public ObjBuildingBase GetBuildingData(ObjBuildingPosition pos)
    {
        return GetBuildingData(pos.m_x, pos.m_z);
    }

    public ObjBuildingBase GetBuildingData(int x, int z)
    {
        return m_buildingDatas.Find(buildingData => buildingData.m_pos.m_x == x && buildingData.m_pos.m_z == z);
    }

    /// <summary>
    /// 生产指定物品的工厂建筑最高级数
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetBuildingMaxLevelByProductionId(int itemId)
    {
        // Starts at 1, so the result is 1 when no factory makes the item. Only buildings whose own
        // id is a row in the factory table are counted.
        int reVal = 1;
        BUILDING_FACTORY_DATA factoryData;
        foreach (ObjBuildingBase buildingBase in m_buildingDatas)
        {
            factoryData = null;
            if (TT2Helper.GetBuildingType(buildingBase.m_buildingId) == EBuildingType.Factory
                && DICT_BUILDING_FACTORY.Para.TryGetValue(buildingBase.m_buildingId, out factoryData)
                && factoryData.PRODUCT_ID == itemId)
            {
                if (TT2Helper.GetBuildingLevel(factoryData.ID) > reVal)
                {
                    reVal = TT2Helper.GetBuildingLevel(factoryData.ID);
                }
            }
        }
        return reVal;
    }

    /// <summary>
    /// 生产指定物品的工厂建筑最低级数
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetBuildingMinLevelByProductionId(int itemId)
    {
        // Stays at int.MaxValue when no factory matches.
        int reVal = int.MaxValue;
        BUILDING_FACTORY_DATA factoryData;
        foreach (ObjBuildingBase buildingBase in m_buildingDatas)
        {
            factoryData = null;
            if (TT2Helper.GetBuildingType(buildingBase.m_buildingId) == EBuildingType.Factory
                && DICT_BUILDING_FACTORY.Para.TryGetValue(buildingBase.m_buildingId, out factoryData)
                && factoryData.PRODUCT_ID == itemId)
            {
                if (TT2Helper.GetBuildingLevel(factoryData.ID) < reVal)
                {
                    reVal = TT2Helper.GetBuildingLevel(factoryData.ID);
                }
            }
        }
        // Any result above 1000, including the no-match int.MaxValue, is turned into 1.
        if (reVal > 1000)
        {
            reVal = 1;
        }
        return reVal;
    }

    /// <summary>
    /// 生产指定物品的工厂建筑最多人数
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetBuildingMaxPeopleByProductionId(int itemId)
    {
        // Returns the largest combination count among matching factories, or 1 when none match or
        // the largest is 0 or less.
        int reVal = -1;
        BUILDING_FACTORY_DATA factoryData;
        foreach (ObjBuildingBase buildingBase in m_buildingDatas)
        {
            factoryData = null;
            if (TT2Helper.GetBuildingType(buildingBase.m_buildingId) == EBuildingType.Factory
                && DICT_BUILDING_FACTORY.Para.TryGetValue(buildingBase.m_buildingId, out factoryData)
                && factoryData.PRODUCT_ID == itemId)
            {
                if (buildingBase.m_combinationCount > reVal)
                {
                    reVal = buildingBase.m_combinationCount;
                }
            }
        }
        if (reVal <= 0)
        {
            reVal = 1;
        }
        return reVal;
    }

    /// <summary>
    /// 生产指定物品的工厂建筑最少人数
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetBuildingMinPeopleByProductionId(int itemId)
    {
        // Returns the smallest combination count among matching factories. Both int.MaxValue from
        // no match and any value above 1000 become 1.
        int reVal = int.MaxValue;
        BUILDING_FACTORY_DATA factoryData;
        foreach (ObjBuildingBase buildingBase in m_buildingDatas)
        {
            factoryData = null;
            if (TT2Helper.GetBuildingType(buildingBase.m_buildingId) == EBuildingType.Factory
                && DICT_BUILDING_FACTORY.Para.TryGetValue(buildingBase.m_buildingId, out factoryData)
                && factoryData.PRODUCT_ID == itemId)
            {
                if (buildingBase.m_combinationCount < reVal)
                {
                    reVal = buildingBase.m_combinationCount;
                }
            }
        }
        if (reVal > 1000)
        {
            reVal = 1;
        }
        return reVal;
    }

    //通过建筑项目id获取最高级的建筑id
    public int GetMaxLevelBuildingIdBySeriesId(int seriesId)
    {
        // Among buildings whose id is in the series list, keeps the one with the highest
        // m_buildingLevel; on a tie the first one found is kept. Returns 0 when the map has none
        // of the series.
        int level = 0, buildingId = 0;
        List<int> ids = TT2Helper.GetBuildingIdsBySeries(seriesId);
        foreach (var data in m_buildingDatas)
        {
            if (ids.Contains(data.m_buildingId) && data.m_excelData.m_buildingLevel > level)
            {
                level = data.m_excelData.m_buildingLevel;
                buildingId = data.m_buildingId;
            }
        }
        return buildingId;
    }

    //是否能购买某个建筑(关卡内有开启)
    public bool BuildingCanBuy(int buildingId)
    {
        // Level-1 buildings depend on the character's unlocked series list. Higher levels are
        // checked against the unlock recorder of the saved map, reached through GameSaver rather
        // than this instance.
        int seriesId = TT2Helper.GetSeriesId(buildingId);
        if (TT2Helper.GetBuildingLevel(buildingId) == 1)
        {
            return Singleton<GameSaver>.Instance.Recoder.m_char.m_unlockBuildingSeriesIds.Contains(seriesId);
        }
        return Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingIdIsUnlock(buildingId);
    }

    /// <summary>
    /// 生产指定物品的工厂建筑数量
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetFactoryCountByProductionId(int itemId)
    {
        // Adds up combination counts rather than counting buildings; for example, two matching
        // factories with counts 3 and 2 give 5.
        int reVal = 0;
        BUILDING_FACTORY_DATA factoryData = null;
        foreach (ObjBuildingBase buildingBase in m_buildingDatas)
        {
            if (TT2Helper.GetBuildingType(buildingBase.m_buildingId) == EBuildingType.Factory
                && DICT_BUILDING_FACTORY.Para.TryGetValue(buildingBase.m_buildingId, out factoryData)
                && factoryData.PRODUCT_ID == itemId)
            {
                reVal += buildingBase.m_combinationCount;
            }
        }
        return reVal;
    }

    /// <summary>
    /// 更新地图上居民使用情况(工作 or 空闲)
    /// </summary>
    public void UpdatePeopleCount()
    {
        // Rebuilt from scratch using each factory's PostCount and each house's PeopleCount; all
        // other types are ignored.
        m_housePeopleCount = 0;
        m_factoryPostCount = 0;
        foreach (ObjBuildingBase building in m_buildingDatas)
        {
            switch (building.BuildingType)
            {
                case EBuildingType.Factory:
                    m_factoryPostCount += (building as ObjBuilding_Factory).PostCount;
                    break;
                case EBuildingType.House:
                    m_housePeopleCount += (building as ObjBuilding_House).PeopleCount;
                    break;
            }
        }
    }

    /// <summary>
    /// 地图上是否有对应的建筑ID
    /// </summary>
    /// <param name="buildingId"></param>
    /// <returns></returns>
    public bool ExistsBuildingId(int buildingId)
    {
        foreach (ObjBuildingBase building in m_buildingDatas)
        {
            if (building.m_buildingId == buildingId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 结算离线收益物品
    /// </summary>
    /// <param name="mutil">n倍率(飞船发射补偿的)</param>
    public void GetOfflineItems(int mutil = 1)
    {
        // The empty check reads this instance's list, but payout, multiplication and clearing all
        // act on the saved map reached through GameSaver.
        if (m_offlineItem.Count == 0)
        {
            return;
        }
        else
        {
            foreach (var itemData in Singleton<GameSaver>.Instance.Recoder.m_map.m_offlineItem)
            {
                // Each count is multiplied in place before being added and reported as a
                // GetOfflineReward operation; for example, 12 items with mutil 2 adds 24.
                itemData.m_count *= mutil;
                Singleton<GameSaver>.Instance.AddItem(itemData);
                TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.GetOfflineReward, itemData.m_id, itemData.m_count);
            }
            Singleton<GameSaver>.Instance.Recoder.m_map.m_offlineItem.Clear();
        }
    }

    /// <summary>
    /// 解锁新的关卡
    /// </summary>
    public void UnlockNewStage()
    {
        // The stage is unlocked first so that OnFirstEnterStage fills the cells inside the new
        // bounds; cells that are already occupied are left untouched.
        m_stage.UnlockStage();
        OnFirstEnterStage();
    }
}
