/*************************************************************************************
   > 文件名: MapData.cs
   > 描述  : 使用于ObjMap中数据的联合内容类
*************************************************************************************/

using System;
using System.Collections.Generic;
using UnityEngine;
using GAME;
using UnityEngine.Developer;

/// <summary>
/// Holds the live cell-by-cell state of one city map and performs every change to it. The
/// constructor turns saved ObjMap buildings into BuildingData objects, links each cell to its four
/// grid neighbours, then builds the path finder and the prosperity totals. Player actions (buy,
/// move, swap, sell, remove, dig, daily refresh, card upgrades) all place cells through
/// FillBuilding. FillBuilding replaces a cell and then repeatedly merges connected groups of
/// identical buildings into the next level. The neighbour links that CreateBuildingData keeps up to
/// date drive that merge search. Static bounds and query helpers read shared GameSaver state.
/// </summary>
public class MapData : IInitSelf
{
    //所有建筑的数据
    public List<BuildingData_Base> m_buildingDatas = new List<BuildingData_Base>();
    //时间数据
    public MapTime m_mapTime;
    //寻路类
    public AStarPeople m_aStarPeople;
    //图纸管理器
    public PermutationMgr m_combination = new PermutationMgr();
    //所有建筑所占宽度的长度
    public static float m_cellWidth = 10f;
    //当前区域的繁荣度
    public int m_prosperity = 0;
    //当前区域的城市面积
    public int m_cityArea = 0;
    //当前已使用完成格子总数量
    public int m_useGrid = 0;
    //当前是否可挖掘
    public bool m_canDig;
    //最大可查询尺寸
    public static int m_selectRangeMax = 10000;
    //被选中的区域
    private List<BuildingData_Base> m_selectArea = new List<BuildingData_Base>();
    /// <summary>
    /// Edge of the stage read from the current stage record; when no stage data is loaded, -3 is
    /// used instead. Right, Top and Bottom follow the same pattern with their own fallbacks.
    /// </summary>
    public static int Left
    {
        get
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData != null)
                return Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.LEFT;
            return -3;
        }
    }
    public static int Right
    {
        get
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData != null)
                return Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.RIGHT;
            return 3;
        }
    }
    public static int Top
    {
        get
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData != null)
                return Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.TOP;
            return 3;
        }
    }
    public static int Bottom
    {
        get
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData != null)
                return Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.StageData.BOTTOM;
            return -3;
        }
    }
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="objMap"></param>
    public MapData(ObjMap objMap)
    {
        // Unknown building types hit the default branch, whose continue skips the rest of this
        // iteration, so such entries never reach m_buildingDatas.
        foreach (ObjBuildingBase objBuilding in objMap.m_buildingDatas)
        {
            int prefabId = objBuilding.m_buildingId;
            CellPosition pos = new CellPosition(objBuilding.m_pos);
            BuildingData_Base buildingCell = null;
            // Each saved type is copied into its runtime class with the fields that type needs:
            // dig timestamps and lock for wasteland, progress and count for factories, state,
            // timers and daily use count for skills.
            switch (TT2Helper.GetBuildingType(prefabId))
            {
                case EBuildingType.Space:
                    buildingCell = new BuildingData_Space(pos);
                    break;
                case EBuildingType.House:         
                    var house = (ObjBuilding_House)objBuilding;
                    buildingCell = new BuildingData_House(pos, prefabId);
                    break;
                case EBuildingType.Wasteland:
                    var waste = objBuilding as ObjBuilding_Wasteland;
                    buildingCell = new BuildingData_Wasteland(pos,
                        prefabId, waste.m_isLock,
                        waste.m_digStartTimeStamp,
                        waste.m_digFinishTimeStamp);
                    break;
                case EBuildingType.Factory:
                    var factory = (ObjBuilding_Factory)objBuilding;
                    buildingCell = new BuildingData_Factory(pos, prefabId,
                        factory.m_resProgress, factory.m_productionCount);
                    
                    break;
                case EBuildingType.Obstacle:
                    buildingCell = new BuildingData_Obstacle(pos, prefabId);
                    break;
                case EBuildingType.Skill:
                    var skill = objBuilding as ObjBuilding_Skill;
                    buildingCell = new BuildingData_Skill(pos, prefabId, skill.m_state, skill.m_repairLeftSeconds, skill.m_openLeftSeconds, skill.m_coolingStartTimeStamp,
                        skill.m_coolingEndTimeStamp)
                    {
                        m_todayUseTimes = skill.m_todayUseTimes
                    };
                    break;
                default:
                    continue;
            }
            // Combination counts and built days are restored for every kept type after the switch,
            // so a new type added above inherits this handling.
            buildingCell.SetCombination(objBuilding.m_combinationCount,
                objBuilding.m_lastCombinationCount);
            buildingCell.m_builtDays = objBuilding.m_builtDays;
            // Linking runs before the cell is added, so it only finds neighbours loaded earlier,
            // but each link is made in both directions. By the end of the loop every adjacent pair
            // is connected whatever the save order was.
            SetAroundBuilding(buildingCell);
            m_buildingDatas.Add(buildingCell);
        }
        // The path finder is created only after all buildings exist, because it is given this
        // whole map.
        InitAStar();
        UpdateProsperity();
        // Map time is restored last from the saved current time; Update relies on it being
        // non-null.
        m_mapTime = new MapTime(objMap.m_mapTime.m_nowTime);
    }

    /// <summary>
    /// Second initialisation step, to be called after construction. It refreshes the blueprint
    /// manager and lets every loaded building run its normal update once.
    /// </summary>
    public void InitSelf()
    {
        //初始化图纸管理器
        m_combination.InitSelf();
        //初始化建筑
        foreach (var building in m_buildingDatas)
        {
            building.NormalUpdate();
        }
    }

    /// <summary>
    /// Per-frame tick: advances map time, then updates buildings from the end of the list back to
    /// the start.
    /// </summary>
    public void Update()
    {
        m_mapTime.Update();
        // Walking backwards keeps indices still to be visited valid if an entry is removed from
        // the list during the pass.
        for (int i = m_buildingDatas.Count - 1; i >= 0; i--)
        {
            m_buildingDatas[i].Update();
        }
    }
    /// <summary>
    /// 对象销毁时
    /// </summary>
    public void OnDestroy()
    {
        if (m_buildingDatas.Count > 0)
        {
            foreach (var buildingData in m_buildingDatas)
            {
                buildingData.SetState(false);
            }
            m_buildingDatas.Clear();
        }
    }

    #region 放置建筑

    /// <summary>
    /// 通过指定坐标和prefabId创建一个建筑
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="prefabId"></param>
    /// <returns></returns>
    public BuildingData_Base CreateBuildingData(CellPosition pos, int prefabId)
    {
        //删除旧数据
        BuildingData_Base oldData = GetBuildingData(pos);
        // The old cell is switched off and updated once before removal, so its own update sees the
        // inactive state.
        if (oldData != null)
        {
            oldData.SetState(false);
            oldData.Update();
            m_buildingDatas.Remove(oldData);
        }
        // 创建一个对象数据对象
        BuildingData_Base newBuilding = TT2Helper.CreateBuildingData(pos, prefabId);
        if (newBuilding == null)
            return null;
        //添加对象数据
        m_buildingDatas.Add(newBuilding);
        SetAroundBuilding(newBuilding);
        return newBuilding;
    }
    /// <summary>
    /// 设置和周围的建筑关系
    /// </summary>
    /// <param name="buildingData"></param>
    private void SetAroundBuilding(BuildingData_Base buildingData)
    {
        if (buildingData.m_leftBuilding != null)
            buildingData.m_leftBuilding.m_rightBuilding = null;
        buildingData.m_leftBuilding = GetBuildingData(buildingData.m_pos.x - 1, buildingData.m_pos.z);
        if (buildingData.m_leftBuilding != null)
            buildingData.m_leftBuilding.m_rightBuilding = buildingData;
        if (buildingData.m_rightBuilding != null)
            buildingData.m_rightBuilding.m_leftBuilding = null;
        buildingData.m_rightBuilding = GetBuildingData(buildingData.m_pos.x + 1, buildingData.m_pos.z);
        if (buildingData.m_rightBuilding != null)
            buildingData.m_rightBuilding.m_leftBuilding = buildingData;
        if (buildingData.m_topBuilding != null)
            buildingData.m_topBuilding.m_bottomBuilding = null;
        buildingData.m_topBuilding = GetBuildingData(buildingData.m_pos.x, buildingData.m_pos.z + 1);
        if (buildingData.m_topBuilding != null)
            buildingData.m_topBuilding.m_bottomBuilding = buildingData;
        if (buildingData.m_bottomBuilding != null)
            buildingData.m_bottomBuilding.m_topBuilding = null;
        buildingData.m_bottomBuilding = GetBuildingData(buildingData.m_pos.x, buildingData.m_pos.z - 1);
        if (buildingData.m_bottomBuilding != null)
            buildingData.m_bottomBuilding.m_topBuilding = buildingData;
    }

    #endregion

    #region 新的一天到来
    /// <summary>
    /// 新的一天到来刷新地图方法
    /// </summary>
    public NewDayRes NewDayStart()
    {
        NewDayRes newDay = new NewDayRes();
        //刷新所有建筑是否可升级可移动可出售
        foreach (var building in m_buildingDatas)
        {
            building.NewDayStar();
        }
        //刷新障碍物
        var obslist = m_buildingDatas.FindAll(x =>
           x.m_BUILDING_DATA.m_type == EBuildingType.Obstacle);
        foreach (var building in obslist)
        {
            var obsData = building as BuildingData_Obstacle;
            if (obsData.CanGrow)
            {
                // Growth goes through FillBuilding, so a grown obstacle can also merge with
                // identical neighbours in the same step.
                ClickRes res1 = FillBuilding(obsData.m_pos,
                    TT2Helper.GetNextLevelBuildingId(
                     obsData.m_BUILDING_DATA.m_prefabId));
                newDay.m_obsUpgrade.Add(res1);
            }
        }
        // Reported whenever any obstacle exists at day start, whether or not one actually grew.
        if (obslist.Count > 0)
        {
            TT2ControlCenter.Instance.PlayerOperation(
                EPlayerOperationType.ObstacleUpgrade);
        }

        // Para[5003] caps the total number of obstacles; Para[5004] caps how many spawn attempts
        // run per day.
        int maxObsNum = DICT_SERVER_CONSTANT.Para[5003].VALUE1;
        int maxObsRand = DICT_SERVER_CONSTANT.Para[5004].VALUE1;

        //生产障碍物
        for (int curObsNum = m_buildingDatas.FindAll(x => x.m_BUILDING_DATA.m_type == EBuildingType.Obstacle).Count, i = 0; curObsNum < maxObsNum && i < maxObsRand; i++)
        { 
             //筛选所有空地格子
             List<BuildingData_Base> emptyCell = m_buildingDatas.FindAll(x =>
                    x.m_BUILDING_DATA.m_type == EBuildingType.Space
                    && x.m_builtDays >= DICT_SERVER_CONSTANT.Para[5001].VALUE1);
            if (emptyCell.Count == 0)
            {
                break;
            }
            // The integer form of Random.Range excludes its upper bound, so the index is always
            // inside emptyCell.
            BuildingData_Base randomCell = emptyCell[UnityEngine.Random.Range(0, emptyCell.Count)];
            if (randomCell == null)
            {
                break;
            }
            // The loop stops instead of placing anything when no valid level-1 obstacle id is
            // available.
            int prefabId = TT2Helper.GetObstacleBuildingLv1();
            if (prefabId <= 0)
            {
                break;
            }
            ClickRes res = FillBuilding(randomCell.m_pos, prefabId);
            newDay.m_newObs.Add(res);
            curObsNum++;
        }
        //刷新市场道具
        Singleton<GameSaver>.Instance.Recoder.m_market.RefreshMarketItems();
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUIEventIdConfig.UI_RecruitRetPanel));
        return newDay;
    }
    /// <summary>
    /// Counts open orders that still need this factory's product and whose needed item the bag does
    /// not contain. Returns true when there are at least as many such orders as businessmen; for
    /// example, 2 businessmen and 3 such orders give true, 4 and 3 give false.
    /// </summary>
    public bool FactoryCantSatisfyBusinessman(int businessmanCount,BuildingData_Factory factory)
    {
        int factoryNeedOrderNum = 0;
        int productionId = factory.m_BUILDING_DATA.m_productId;
        foreach (var order in Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_orderDatas)
        {
            if (order.m_isComplete == true)
            {
                continue;
            }
            List<ObjOrderNeedItem> needItem = order.m_needItems;
            if (needItem.Exists(x => x.m_itemId == productionId
                   && Singleton<GameSaver>.Instance.Recoder.m_bag.Contains(x) == false))
            {
                factoryNeedOrderNum++;
            }
        }
        return businessmanCount > factoryNeedOrderNum ? false : true;
    }
    #endregion

    #region 拆除
    /// <summary>
    /// Clears the obstacle's cell by filling it with id 0, the same id the merge step uses to empty
    /// the cells it consumes.
    /// </summary>
    public ClickRes RemoveObstacle(BuildingData_Obstacle obsBuildingData)
    {
        ClickRes res = FillBuilding(obsBuildingData.m_pos, 0);
        return res;
    }

    #endregion

    #region 移动
    /// <summary>
    /// Moves a building onto an empty space cell. The source is cleared before the target is
    /// filled, so the moved building cannot merge with its own old position. Passing oldBuilding
    /// carries its per-type state and combination counts to the new cell.
    /// </summary>
    public MoveBuildingRes MoveBuilding(BuildingData_Base oldBuilding, BuildingData_Base clickBuilding)
    {
        MoveBuildingRes res = new MoveBuildingRes();
        // Any invalid input only shows a tip, and the returned result keeps its initial values.
        if (oldBuilding == null || clickBuilding == null || clickBuilding.m_BUILDING_DATA.m_type != EBuildingType.Space)
        {
            TT2Helper.ShowTips("移动失败");
        }
        else
        {
            //教学-移动建筑
            if (TT2ControlCenter.Instance.m_teacherMgr.IsTeaching 
                && TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.TYPE == 35)
            {
                var arr = TT2ControlCenter.Instance.m_teacherMgr.m_TEACHER.POSITION;
                if (!TT2Helper.EqualsPos(oldBuilding.m_pos, arr[0], arr[1])
                    || !TT2Helper.EqualsPos(clickBuilding.m_pos, arr[2], arr[3]))
                {
                    return res;
                }
            }
            res.m_res = true;
            res.m_oldBuildingRes = FillBuilding(oldBuilding.m_pos, 0);
            res.m_newBuildingRes = FillBuilding(clickBuilding.m_pos, oldBuilding.m_BUILDING_DATA.m_prefabId, oldBuilding);
        }
        return res;
    }
    #endregion

    #region 交换

    /// <summary>
    /// Swaps two movable buildings. Both cells are emptied first, so the first placement cannot
    /// merge with the other original still standing there. Each placement then receives the other's
    /// old data object to copy its state. The results of the two clearing fills are discarded.
    /// </summary>
    public ExchangeBuildingRes ExchangeBuilding(BuildingData_Base oldBuilding, BuildingData_Base clickBuilding)
    {
        ExchangeBuildingRes res = new ExchangeBuildingRes();
        if (oldBuilding == null || !oldBuilding.CanMove
            || clickBuilding == null || !clickBuilding.CanMove)
        {
            TT2Helper.ShowTips("交换失败");
        }
        else
        {
            res.m_res = true;
            FillBuilding(oldBuilding.m_pos, 0);
            FillBuilding(clickBuilding.m_pos, 0);
            res.m_res1 = FillBuilding(oldBuilding.m_pos, clickBuilding.m_BUILDING_DATA.m_prefabId, clickBuilding);
            res.m_res2 = FillBuilding(clickBuilding.m_pos, oldBuilding.m_BUILDING_DATA.m_prefabId, oldBuilding);

        }
        return res;
    }
    #endregion

    #region 出售
    /// <summary>
    /// 出售指定坐标上的建筑
    /// </summary>
    /// <param name="pos">出售建筑的坐标</param>
    public SellBuildingRes SellBuilding(CellPosition pos)
    {
        // The cell must exist here; only a building that reports CanSell is priced and cleared.
        SellBuildingRes res = new SellBuildingRes();
        var cell = GetBuildingData(pos);
        if (cell.CanSell)
        {
            // The price is read before the fill, because the fill replaces this cell object.
            res.m_sellMoney = cell.GetSellPrice();
            res.m_res = true;
            res.m_res1 = FillBuilding(pos, 0);
        }
        return res;
    }
    #endregion
     
    /// <summary>
    /// 抽卡建筑升级
    /// </summary>
    public List<ClickRes> UpgradeBuffBuilding()
    {
        List<ClickRes> res = new List<ClickRes>();
        // Walks from the end, so cells appended by FillBuilding during the pass are past the index
        // and are not visited again.
        for (int i = m_buildingDatas.Count - 1; i >= 0; i--)
        {
            var data = m_buildingDatas[i];
            if (TT2Helper.GetBuildingUpgradeType(data.m_BUILDING_DATA.m_seriesId) != EBuildingUpgradeType.Card)
                continue;
            ObjBuildingLevelData levelData = Singleton<GameSaver>.Instance.Recoder.m_buildingLevel.GetLevelData(data.m_BUILDING_DATA.m_prefabId);
            if (levelData == null || levelData.m_level == data.m_BUILDING_DATA.m_level)
                continue;
            Debugger.Log("[dev]抽卡建筑升级:{0} -> {1}", data.m_BUILDING_DATA.m_level, levelData.m_level);
            ClickRes click = FillBuilding(data.m_pos, levelData.m_buildingId, GetBuildingData(data.m_pos));
            res.Add(click);
        }
        return res;
    }

    #region 挖矿废土处理完成

    /// <summary>
    /// Completes digging on a wasteland cell: records the experience from its data and clears the
    /// cell to id 0. Any other type gives an unchanged result.
    /// </summary>
    public DigFinishRes DigFinish(CellPosition pos)
    {
        DigFinishRes res = new DigFinishRes();
        BuildingData_Base cell = GetBuildingData(pos);
        if (cell.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
        {
            var waste = cell as BuildingData_Wasteland;
            res.m_res = true;
            res.m_exp = waste.m_DATA.DIG_FINISH_EXP;
            res.m_res1 = FillBuilding(pos, 0);
        }
        return res;
    }
    #endregion

    #region 购买
    /// <summary>
    /// 在指定坐标放置购买的建筑
    /// </summary>
    /// <param name="pos">放置的坐标</param>
    /// <param name="prefabId">购买的建筑Id</param>
    public ClickRes BuyBuilding(CellPosition pos, int prefabId)
    {
        ClickRes res = FillBuilding(pos, prefabId);
        return res;
    }

    #endregion

    #region 解锁区域
    /// <summary>
    /// Refreshes the floor of every wasteland cell in the unlocked area; other cell types are left
    /// alone.
    /// </summary>
    public void UnlockMapArea(int areaId)
    {
        foreach (BuildingData_Base building in m_buildingDatas)
        {
            if (building.m_pos.areaId == areaId
                && building.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
            {
                building.UpdateFloor();
            }
        }
    }
    #endregion

    #region 填充一个指定坐标

    /// <summary>
    ///  填充一个指定坐标
    /// </summary>
    private ClickRes FillBuilding(CellPosition pos, int id, BuildingData_Base oldBuilding = null)
    {
        // The result starts as a plain placement whose initial and final ids are both id; the
        // merge loop changes the final id and the type.
        ClickRes oneClick = new ClickRes()
        {
            m_initBuildingId = id,
            m_lastBuildingId = id,
            m_clickPos = pos,
            m_res = true,
            m_placeBuildingType = EPlaceBuildingType.Place,
        };
        List<BuildingData_Base> changeList = new List<BuildingData_Base>();
        oneClick.m_changeList = changeList;
        // 先创建一个和周围格子一样的格子
        BuildingData_Base newCell = CreateBuildingData(pos, id);
        // A freshly placed cell counts as one building with no predecessors, unless the steps
        // below override it.
        newCell.SetCombination(1, 0);
        changeList.Add(newCell);
        oneClick.m_clickBuilding = newCell;
        // 如果是挤掉了原来的建筑，那需要保留一些建筑数据：比如地块的解锁状态、当前工人的状态等
        if (null != oldBuilding)
        {
            // State is copied only between buildings of the same type, for example a factory
            // replacing a factory. Swapping across types gives the new cell fresh state.
            if (oldBuilding.m_BUILDING_DATA.m_type == newCell.m_BUILDING_DATA.m_type)
            {
                switch (oldBuilding.m_BUILDING_DATA.m_type)
                {
                    case EBuildingType.Wasteland:
                        var oldWaste = oldBuilding as BuildingData_Wasteland;
                        var newWaste = newCell as BuildingData_Wasteland;
                        newWaste.m_obsIsLock = oldWaste.m_obsIsLock;
                        newWaste.m_digStartTimeStamp = oldWaste.m_digStartTimeStamp;
                        newWaste.m_digFinishTimeStamp = oldWaste.m_digFinishTimeStamp;
                        break;
                    case EBuildingType.Factory:
                        var oldFactory = (BuildingData_Factory)oldBuilding;
                        var newFacotyr = (BuildingData_Factory)newCell;
                        // A factory keeps its production period and its unharvested output, so a
                        // move or swap loses no progress.
                        newFacotyr.m_resProgress.m_periodTime = oldFactory.m_resProgress.m_periodTime;
                        newFacotyr.ProductionCount = oldFactory.ProductionCount;
                        break;
                    case EBuildingType.House:
                        var oldHouse = (BuildingData_House)oldBuilding;
                        var newHouse = (BuildingData_House)newCell;
                        break;
                    case EBuildingType.Skill:
                        var oldSkill = oldBuilding as BuildingData_Skill;
                        var newSkill = newCell as BuildingData_Skill;

                        int today;
                        // The skill's cooldown timestamps and current state machine state are
                        // copied over, so a moved skill building stays in the same phase.
                        int tomorrow = oldSkill.GetCoolDownTimeStamp(out today);
                        newSkill.SetCoolDownTimeStamp(today, tomorrow);
                        newSkill.m_stateMgr.ChangeState(oldSkill.m_stateMgr.State);
                        break;
                }
                newCell.SetCombination(oldBuilding.m_combinationCount, oldBuilding.m_lastCombinationCount);
            }
        }
        // While the high-level building panel holds a pending id, any placement is forced to a
        // combination count of 1000 over 9.
        if (UIGM_HighLevelBuilding.m_nextBuildingId > 0)
        {
            newCell.SetCombination(1000, 9);
        }
        // 如果是高级建筑需要特殊处理
        int level = TT2Helper.GetBuildingLevel(id);
        // A building above level 1 that did not inherit counts is treated as if built by merging.
        // Its count becomes baseCount^(level-1) and its previous count becomes baseCount. With
        // baseCount 3 and level 3 that gives 9 and 3. Para[20041] replaces Para[20040] when the
        // last shop purchase used a diamond card.
        if (level > 1 && newCell.m_lastCombinationCount == 0)
        {
            int baseCount = DICT_SERVER_CONSTANT.Para[20040].VALUE1;
            if (Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_lastBuyBuilding != null
                && Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_lastBuyBuilding.m_cardType == EBuildingCardType.Diamond)
            {
                baseCount = DICT_SERVER_CONSTANT.Para[20041].VALUE1;
            }
            newCell.SetCombination((int)Math.Pow(baseCount, level - 1), baseCount);
        }
        // The last* values hold the largest stats seen among consumed cells over all rounds; the
        // nex* values are overwritten by each newly merged result. record sums the experience of
        // every merge.
        int lastBuildingMaxPeople = 0, lastBuildingWorkTime = 0, lastBuildingProduction = 0, nexBuildingMaxPeople = 0;
        var equipObsIcon = new TT2Helper.PrefabIcon();
        int nexBuildingWorkTime = 0, nexBuildingProduction = 0, record = 0;
        List<UIBuildingPropertyData> changeProperty = new List<UIBuildingPropertyData>();
        // 循环一直查找可以合成的建筑（最大循环次数当成Int值的上限）
        for (int loopCount = 0; loopCount < int.MaxValue; loopCount++)
        {
            // 检测左右上下四个方位是否有相同的建筑
            if (newCell.m_BUILDING_DATA.m_canCombination == false)
                break;

            // The tree holds every cell connected to newCell through identical prefab ids, found
            // through the neighbour links.
            TT2Tree<BuildingData_Base> combinationData = FindSameCell(newCell);
            var oneCombinationCourse = new CombinationCourse(combinationData);
            //如果没有任何可合建筑，结束
            List<BuildingData_Base> list = combinationData.GetAllChildrenWithType();
            // Fewer than three connected cells means no merge. The stat rows for the UI are built
            // here, once, from the totals of the rounds already done, and the loop ends.
            if (list.Count < 3)
            {
                changeProperty.Clear();
                var oneIcon = new TT2Helper.PrefabIcon();
                // A people row is added only when both values are known and differ. Its icon and
                // label depend on whether the merged group was factories or houses.
                if (lastBuildingMaxPeople > 0 && nexBuildingMaxPeople > 0 && lastBuildingMaxPeople != nexBuildingMaxPeople)
                {
                    string str = "";
                    switch (list[0].m_BUILDING_DATA.m_type)
                    {
                        case EBuildingType.Factory:
                            oneIcon.m_iconName = DICT_ICON.Para[5010005].ICON;
                            oneIcon.m_iconAtlas = DICT_ICON.Para[5010005].ATLAS;
                            str = DICT_ICON.Para[5010005].NAME;
                            break;
                        case EBuildingType.House:
                            oneIcon.m_iconName = DICT_ICON.Para[5010001].ICON;
                            oneIcon.m_iconAtlas = DICT_ICON.Para[5010001].ATLAS;
                            str = DICT_ICON.Para[5010001].NAME;
                            break;

                    }
                    changeProperty.Add(new UIBuildingPropertyData(oneIcon, str, lastBuildingMaxPeople, nexBuildingMaxPeople));

                }
                if (lastBuildingWorkTime > 0 && nexBuildingWorkTime > 0 && lastBuildingWorkTime != nexBuildingWorkTime)
                {
                    oneIcon.m_iconName = DICT_ICON.Para[5010003].ICON;
                    oneIcon.m_iconAtlas = DICT_ICON.Para[5010003].ATLAS;
                    changeProperty.Add(new UIBuildingPropertyData(oneIcon, DICT_ICON.Para[5010003].NAME, lastBuildingWorkTime, nexBuildingWorkTime));
                }
                // The production row uses the icon of the product of the last consumed factory.
                if (lastBuildingProduction > 0 && nexBuildingProduction > 0 && lastBuildingProduction != nexBuildingProduction)
                {
                    changeProperty.Add(new UIBuildingPropertyData(equipObsIcon, DICT_ICON.Para[5010004].NAME, lastBuildingProduction, nexBuildingProduction));
                }
                break;
            }
            Debugger.Log("[dev]合成一次");
            //添加合成记录
            ItemDataHelper.AddItem(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_combinateBuildings, newCell.m_BUILDING_DATA.m_nextLevelBuildingId, 1);
            //记录是合成的
            oneClick.m_placeBuildingType = EPlaceBuildingType.Compound;

            // Each merge round is stored with its tree, so the caller can replay the chain step by
            // step.
            oneClick.m_combinationRoot.Add(oneCombinationCourse);

            // 合成要将树底下的删掉
            changeList.Remove(newCell);

            double fillProduction = 0;
            float fillWorkTime = 0;
            int count = 0, oldBuildingCount = 0;

            // 处理每种类型不同的合成值
            foreach (var delCell in list)
            {
                switch (delCell.m_BUILDING_DATA.m_type)
                {
                    case EBuildingType.Factory:
                        var factory = delCell as BuildingData_Factory;
                        equipObsIcon = TT2Helper.GetPrefabIcon(factory.m_BUILDING_DATA.m_productId);

                        if (lastBuildingMaxPeople < factory.m_workPeople.m_maxPeopleCount)
                            lastBuildingMaxPeople = factory.m_workPeople.m_maxPeopleCount;
                        if (lastBuildingWorkTime < factory.m_BUILDING_DATA.m_RES_DATA.WORK_PERIOD)
                            lastBuildingWorkTime = factory.m_BUILDING_DATA.m_RES_DATA.WORK_PERIOD;
                        if (lastBuildingProduction < factory.m_BUILDING_DATA.m_RES_DATA.PRODUCT_COUNT)
                            lastBuildingProduction = factory.m_BUILDING_DATA.m_RES_DATA.PRODUCT_COUNT;
                        break;
                    case EBuildingType.House:
                        var house = delCell as BuildingData_House;
                        if (lastBuildingMaxPeople < house.PeopleCount)
                            lastBuildingMaxPeople = house.PeopleCount;
                        break;
                }

            }

            // 清空所有相同的数据 同时记录需要添加的数据值
            foreach (var delCell in list)
            {
                delCell.SetState(false);
                count += delCell.m_combinationCount;
                oldBuildingCount++;
                switch (delCell.m_BUILDING_DATA.m_type)
                {
                    case EBuildingType.Factory:
                        var factory = delCell as BuildingData_Factory;
                        fillProduction += factory.ProductionCount;
                        fillWorkTime += factory.m_resProgress.m_periodTime;
                        break;
                    case EBuildingType.House:
                        var house = (BuildingData_House)delCell;
                        break;
                }
                // The empty replacements are made before the new building, so their neighbour
                // links already exist when the merged cell is linked.
                BuildingData_Base befCell = CreateBuildingData(delCell.m_pos, 0);
                changeList.Add(befCell);
            }

            // 创建一个新的格子
            newCell = CreateBuildingData(pos, newCell.m_BUILDING_DATA.m_nextLevelBuildingId);
            newCell.SetCombination(count, oldBuildingCount);
            oneClick.m_clickBuilding = newCell;
            oneClick.m_lastBuildingId = newCell.m_BUILDING_DATA.m_prefabId;
            oneClick.AddCombinatiId(newCell.m_BUILDING_DATA.m_prefabId);
            // The empty cell recorded at pos is removed so that position appears once, as the new
            // building.
            changeList.RemoveAll(x => TT2Helper.EqualsPos(x.m_pos, newCell.m_pos));
            changeList.Add(newCell);
            switch (newCell.m_BUILDING_DATA.m_type)
            {
                case EBuildingType.Factory:
                    var factory = (BuildingData_Factory)newCell;
                    // The merged factory starts with the summed unharvested output and summed
                    // period time of the factories it consumed.
                    factory.ProductionCount += fillProduction;
                    factory.m_resProgress.m_periodTime += fillWorkTime;
                    nexBuildingMaxPeople = factory.m_workPeople.m_maxPeopleCount;
                    nexBuildingWorkTime = factory.m_BUILDING_DATA.m_RES_DATA.WORK_PERIOD;
                    nexBuildingProduction = factory.m_BUILDING_DATA.m_RES_DATA.PRODUCT_COUNT;
                    break;
                case EBuildingType.House:
                    var house = (BuildingData_House)newCell;
                    nexBuildingMaxPeople = house.PeopleCount;
                    break;
            }
            combinationData.m_selfNextLevel = newCell;

            // Merge experience is truncated to an int, stored on this round and added to the
            // running total.
            int myExp = (int)(newCell.m_BUILDING_DATA.m_combinationExp);
            oneCombinationCourse.m_exp = myExp;
            record += myExp;
            bool showEffect = newCell.m_BUILDING_DATA.m_canCombination;
            // 需要再下一次循环中还能合成的话，就继续循环，否则就退出
            if (showEffect == false)
                break;
        }

        // The blueprint manager and the prosperity totals are refreshed once after all rounds, not
        // per round.
        m_combination.InitSelf();
        UpdateProsperity();

        // The summed experience of all merges is granted in one call, and the final building id is
        // reported to the unlock record.
        oneClick.m_addItemRes = Singleton<GameSaver>.Instance.AddItem((int)EItemId.exp, record);
        oneClick.m_upgradeInfo = changeProperty;
        oneClick.addNewBuildingRes = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.AddNewBuildingId(oneClick.m_lastBuildingId);
        return oneClick;
    }

    /// <summary>
    /// 找到buildingData周围是否还有相同格子
    /// </summary>
    /// <param name="buildingData"></param>
    /// <param name="combinationData">用来记录临近包括自己的数据</param>
    /// <param name="closeList"></param>
    /// <returns></returns>
    private TT2Tree<BuildingData_Base> FindSameCell(BuildingData_Base buildingData,
        TT2Tree<BuildingData_Base> combinationData = null, List<BuildingData_Base> closeList = null)
    {
        if (buildingData == null || buildingData.m_BUILDING_DATA.m_prefabId <= 0)
            return null;
        // 先检测是否已经检测过，如果检测过就不再遍历
        if (combinationData == null)
        {
            combinationData = new TT2Tree<BuildingData_Base>(buildingData);
        }
        if (closeList == null)
        {
            closeList = new List<BuildingData_Base>();
        }
        // Marking a cell visited before its neighbours are searched keeps each cell in the tree
        // once, even where cells form a loop.
        if (!closeList.Contains(buildingData))
            closeList.Add(buildingData);

        // Depth-first over the four links; a neighbour reached through an earlier branch is
        // already closed and is skipped here.
        FindSameCell(buildingData, buildingData.m_leftBuilding, closeList, combinationData);
        FindSameCell(buildingData, buildingData.m_rightBuilding, closeList, combinationData);
        FindSameCell(buildingData, buildingData.m_topBuilding, closeList, combinationData);
        FindSameCell(buildingData, buildingData.m_bottomBuilding, closeList, combinationData);
        return combinationData;
    }

    /// <summary>
    /// Adds aroundBuiding as a child of combinationData when it shares self's prefab id and is not
    /// yet visited, then keeps searching from it. Recursion depth grows with the size of the
    /// connected group.
    /// </summary>
    private void FindSameCell(BuildingData_Base self, BuildingData_Base aroundBuiding, List<BuildingData_Base> closeList, TT2Tree<BuildingData_Base> combinationData)
    {
        if (self == null || aroundBuiding == null || self.m_BUILDING_DATA.m_prefabId != aroundBuiding.m_BUILDING_DATA.m_prefabId || closeList.Contains(aroundBuiding))
            return;
        TT2Tree<BuildingData_Base> newData = new TT2Tree<BuildingData_Base>(aroundBuiding)
        {
            m_parent = combinationData,
        };
        combinationData.m_children.Add(newData);
        FindSameCell(aroundBuiding, newData, closeList);
    }

    #endregion
    #region 建筑数据

    /// <summary>
    /// 通过给定的坐标获取一个建筑数据对象
    /// </summary>
    /// <param name="x"></param>
    /// <param name="z"></param>
    /// <returns></returns>
    public BuildingData_Base GetBuildingData(int x, int z)
    {
        // Linear scan of all buildings comparing only x and z; returns the first match or null.
        return m_buildingDatas.Find(delegate (BuildingData_Base temp) { return temp.m_pos.x == x && temp.m_pos.z == z; });
    }
    /// <summary>
    /// Same lookup, but with the helper's position comparison; FillBuilding and placement use this
    /// overload.
    /// </summary>
    public BuildingData_Base GetBuildingData(CellPosition pos)
    {
        return m_buildingDatas.Find(data => TT2Helper.EqualsPos(data.m_pos, pos));
    }

    /// <summary>
    /// Unlocks the wasteland at pos after checking that it exists, is wasteland and can be
    /// unlocked, showing a tip and returning false at the first failed check. Items are deducted
    /// only after all checks pass, and the unlock runs only if the deduction succeeds.
    /// </summary>
    public bool UnlockObsolete(CellPosition pos)
    {
        var selectCell = GetBuildingData(pos);
        if (selectCell == null)
        {
            TT2Helper.ShowTips("未选择建筑");
            return false;
        }
        if (selectCell.m_BUILDING_DATA.m_type != EBuildingType.Wasteland)
        {
            TT2Helper.ShowTips("无法解锁");
            return false;
        }
        var waste = selectCell as BuildingData_Wasteland;
        if (waste.CanUnLock == false)
        {
            TT2Helper.ShowTips("无法解锁");
            return false;
        }
        //解锁扣除的是itemdata  m_unlockNeedItem。该道具的来源在buildingData_waste中
        if (!Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(waste.m_unlockNeedItem))
        {
            TT2Helper.ShowTips("{0}不足", TT2Helper.GetPrefabName(waste.m_unlockNeedItem.m_id));
            return false;
        }
        waste.UnlockWasteland();
        return true;
    }
    #endregion
    #region 房子和厂房的靠近
    /// <summary>
    /// Returns true only when houses exist and every one of them is next to a factory; a map with
    /// no houses gives false.
    /// </summary>
    public bool AllHouseCloseToFactory()
    {
        List<BuildingData_Base> houseList = m_buildingDatas.FindAll(x =>
          x.m_BUILDING_DATA.m_type == EBuildingType.House);
        if (houseList.Count == 0)
        {
            return false;
        }
        foreach (BuildingData_Base buildingData in houseList)
        {
            if (buildingData.CloseToBuilding(EBuildingType.Factory) == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true as soon as any house is next to a building of the given series.
    /// </summary>
    public bool HouseCloseToAssignFactory(int seriesId)
    {
        foreach (var building in m_buildingDatas)
        {
            if (building.m_BUILDING_DATA.m_type == EBuildingType.House
               && building.CloseToBuilding(seriesId))
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region 收获当前建筑
    /// <summary>
    /// 通过给定的坐标收获一个建筑
    /// </summary>
    public HarvestRes HarvestBuilding(BuildingData_Base buildingData)
    {
        HarvestRes res = new HarvestRes();
        if (buildingData == null)
            return res;
        switch (buildingData.m_BUILDING_DATA.m_type)
        {
            case EBuildingType.Factory:
                BuildingData_Factory factory = (BuildingData_Factory)buildingData;
                if (factory.ProductionCount > 0)
                {
                    res.m_harvestItem = new ItemData(factory.m_BUILDING_DATA.m_productId, factory.ProductionCount);
                    factory.Harvest();
                    //刷新建筑头顶采集提示
                    GameSystem.EventMgr.TriggerEvent(new UpdateBuildingHeadIcon_HandlerEventArgs(factory));
                    GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(factory.m_pos.m_localPosition, factory, res.m_harvestItem, EAddItemType.headIcon));
                    ItemDataHelper.AddItem(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_harvestItems, res.m_harvestItem);
                    // With the chance in Para[10].VALUE2, a bonus experience amount is rolled
                    // between Para[11] (inclusive) and Para[12] (exclusive). Here it is only
                    // written into the result and announced by event.
                    if (UnityEngine.Random.Range(0f, 1f) < DICT_SERVER_CONSTANT.Para[10].VALUE2)
                    {
                        int harvestExp = UnityEngine.Random.Range(DICT_SERVER_CONSTANT.Para[11].VALUE1,
                            DICT_SERVER_CONSTANT.Para[12].VALUE1);
                        res.m_exp.m_count = harvestExp;
                        GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(factory.m_pos.m_localPosition, factory, new ItemData((int)EItemId.exp, harvestExp), EAddItemType.headIcon));
                    }
                }
                break;
        }
        return res;
    }

    /// <summary>
    /// 收获全部建筑
    /// </summary>
    public List<HarvestRes> HarvestAllBuilding()
    {
        List<HarvestRes> ret = new List<HarvestRes>();
        foreach (var cell in m_buildingDatas)
        {
            switch (cell.m_BUILDING_DATA.m_type)
            {
                case EBuildingType.Factory:
                    BuildingData_Factory factory = cell as BuildingData_Factory;
                    if (factory.ProductionCount > 0)
                    {
                        ItemData item = new ItemData(factory.m_BUILDING_DATA.m_productId, factory.ProductionCount);
                        factory.Harvest();
                        //刷新建筑头顶采集提示
                        GameSystem.EventMgr.TriggerEvent(new UpdateBuildingHeadIcon_HandlerEventArgs(factory));
                        GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(factory.m_pos.m_localPosition, factory, item, EAddItemType.headIcon));
                        ItemDataHelper.AddItem(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_harvestItems, item);
                        int exp = 0;
                        if (UnityEngine.Random.Range(0f, 1f) < DICT_SERVER_CONSTANT.Para[10].VALUE2)
                        {
                            exp = UnityEngine.Random.Range(DICT_SERVER_CONSTANT.Para[11].VALUE1,
                            DICT_SERVER_CONSTANT.Para[12].VALUE1);
                            GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(factory.m_pos.m_localPosition, factory, new ItemData((int)EItemId.exp, exp), EAddItemType.headIcon));
                        }
                        ret.Add(new HarvestRes()
                        {
                            m_harvestItem = item,
                            m_exp = new ItemData(EItemId.exp, exp),
                            m_buildingData = cell,
                        });
                    }
                    break;
            }
        }
        return ret;
    }
    #endregion

    #region 缓存地图路径信息
    /// <summary>
    /// 初始化A寻路
    /// </summary>
    public void InitAStar()
    {
        m_aStarPeople = new AStarPeople(this);
    }
    #endregion

    #region 获取以上范围内的数据
    /// <summary>
    /// Returns the cells whose distance from pos is at most range. The maximum range returns the
    /// live building list itself instead of a filtered copy.
    /// </summary>
    public List<BuildingData_Base> GetArea(CellPosition pos, int range)
    {
        if (range == m_selectRangeMax)
            return m_buildingDatas;
        // The same buffer is cleared and refilled on every call, so a list returned earlier
        // changes on the next call.
        m_selectArea.Clear();
        foreach (var item in m_buildingDatas)
        {
            if (TT2Helper.CalculateDistance(pos, item.m_pos) <= range)
                m_selectArea.Add(item);
        }
        return m_selectArea;
    }
    #endregion

    #region 计算繁荣度
    /// <summary>
    /// 计算繁荣度
    /// </summary>
    public void UpdateProsperity()
    {
        m_prosperity = 0;
        m_cityArea = 0;
        m_useGrid = 0;
        m_canDig = false;
        foreach (var item in m_buildingDatas)
        {
            m_prosperity += item.m_BUILDING_DATA.m_prosperity;
            if (item.m_BUILDING_DATA.m_type != EBuildingType.Wasteland)
            {
                m_cityArea++;
                //计算城市面积，不需要计算废墟（占用格子）（不加上废墟）
                if (item.m_BUILDING_DATA.m_type == EBuildingType.House || item.m_BUILDING_DATA.m_type == EBuildingType.Factory ||
                    item.m_BUILDING_DATA.m_type == EBuildingType.Skill)
                {
                    m_useGrid++;
                }
            }
            else
            {
                if (Singleton<GameSaver>.Instance.Recoder.m_map.m_area.AreaIsUnlock(item.m_pos.areaId))
                {
                    m_canDig = true;
                }
            }
        }
    }
    #endregion

    #region 检查当前可解锁状态
    /// <summary>
    /// 检查当前是否可解锁所有
    /// </summary>
    public bool CanUnlockStage()
    {
        STAGE_DATA sd;
        return CanUnlockArea() && Singleton<GameSaver>.Instance.Recoder.m_map.m_area.HasNextArea() == false
               && DICT_STAGE.Para.TryGetValue(Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.m_stageID, out sd) && sd.NEXT_STAGE != 0;
    }
    /// <summary>
    /// 检查当前是否可解锁区域
    /// </summary>
    public bool CanUnlockArea()
    {
        // False as soon as a wasteland in an unlocked area has not finished digging. A map with no
        // such wasteland gives true.
        foreach (var building in m_buildingDatas)
        {
            if (building.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
            {
                var waste = building as BuildingData_Wasteland;
                //若区域解锁,当前废土未进行挖掘
                if (Singleton<GameSaver>.Instance.Recoder.m_map.m_area.AreaIsUnlock(waste.m_pos.areaId) && waste.m_digFinish == false)
                {
                    return false;
                }
            }
        }
        return true;
    }
    #endregion
    #region 探险面板使用
    /// <summary>
    /// Finds the highest-level factory making productionId. On equal levels the first one found is
    /// kept, and null is returned when there is none.
    /// </summary>
    public BuildingData_Base Explore_GetMaxLevelFactory(int productionId)
    {
        BuildingData_Base b = null;
        foreach (var building in m_buildingDatas)
        {
            if (building.m_BUILDING_DATA.m_type == EBuildingType.Factory
                && building.m_BUILDING_DATA.m_productId == productionId)
            {
                if (b == null)
                {
                    b = building;
                }
                else if (building.m_BUILDING_DATA.m_level > b.m_BUILDING_DATA.m_level)
                {
                    b = building;
                }
            }
        }
        return b;
    }
    #endregion
    #region 接受废土是否解锁

    /// <summary>
    /// Unlock without tips. CanUnLock is tested first, so items are spent only on a wasteland that
    /// can be unlocked.
    /// </summary>
    public void UnlockWasteland(BuildingData_Wasteland waste)
    {
        //扣除的是m_unlockNeedItem的资源
        if (waste.CanUnLock && Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(waste.m_unlockNeedItem))
        {
            waste.UnlockWasteland();
        }
    }
    #endregion

    #region 装备替换接口

    /// <summary>
    /// Only the equipment-upgrade operation is handled: every factory is told about upgraded
    /// equipment id, and other operation types do nothing.
    /// </summary>
    public void EquipmentUpgrade(EPlayerOperationType type, int id)
    {
        switch (type)
        {
            case EPlayerOperationType.EquipmentUpgrade:
                foreach (BuildingData_Base m_buildingData in m_buildingDatas)
                {
                    if (m_buildingData.m_BUILDING_DATA.m_type == EBuildingType.Factory)
                    {
                        var buildingData = m_buildingData as BuildingData_Factory;
                        buildingData.OnEquipmentUpgrade(id);

                    }
                }
                break;
        }
    }
    #endregion

}
