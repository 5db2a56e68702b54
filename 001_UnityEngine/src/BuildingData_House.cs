/*
 * Keeps the state of the people who live in a house: the resident count comes from the base
 * combination count, the idle count from the attached WorkPeople, and the working count is the
 * difference between them. NormalUpdate first asks the people manager to create strolling people
 * for this house. It then resets move speed, animation speed, prefab and vehicle name to walking
 * defaults from the house's people config. Finally it overrides the prefab, speed and name with a
 * random car from each skill building in its opening state whose range covers this house.
 */
using System;
using UnityEngine;

public class BuildingData_House : BuildingData_Base
{
    public WorkPeople m_housePeople;

    /// <summary>
    /// 自身的逛街Move速度
    /// </summary>
    public float m_moveSpeed;

    /// <summary>
    /// 动画速度
    /// </summary>
    public float m_animSpeed;

    /// <summary>
    /// 车的类型
    /// </summary>
    public string m_carsName;

    /// <summary>
    /// 预制体名字
    /// </summary>
    public string m_peoplePrefab;
    /// <summary>
    /// 住的人数
    /// </summary>
    public int PeopleCount
    {
        get
        {
            return m_combinationCount;
        }
    }

    /// <summary>
    /// 空闲的人数
    /// </summary>
    public int PeopleIdleCount
    {
        get
        {
            // With no WorkPeople attached the idle count is 0, so PeopleWorkCount equals
            // PeopleCount.
            if (m_housePeople == null)
            {
                return 0;
            }
            else
            {
                return m_housePeople.IdlePeopleCount;
            }
        }
    }

    /// <summary>
    /// 工作的人数
    /// </summary>
    public int PeopleWorkCount
    {
        get
        {
            // Example: 9 residents with 4 idle gives 5 working.
            return PeopleCount - PeopleIdleCount;
        }
    }

    /// <summary>
    /// 影响区域范围
    /// </summary>
    public override int SelectBuildingAreaRange
    {
        get
        {
            return MapData.m_selectRangeMax;
        }
    }

    public int VigorMax
    {
        get
        {
            return 10;
        }
    }

    public BuildingData_House(CellPosition pos, int prefabId) :
        base(pos, prefabId)
    {

    }

    public override void NormalUpdate()
    {
        TT2ControlCenter.Instance.m_peopleMgr.CreateStrollPeople(this);
        // 默认 步行速度
        m_moveSpeed = m_BUILDING_DATA.m_PEOPLE_DATA.MOVE_SPEED;
        m_animSpeed = m_BUILDING_DATA.m_PEOPLE_DATA.ANIM_SPEED;
        m_peoplePrefab = m_BUILDING_DATA.m_PEOPLE_DATA.ASSETBUNDLE;
        m_carsName = "步行";
        // 改变更多参数
        var buildings = TT2ControlCenter.Instance.m_mapData.m_buildingDatas;
        // Every skill building is checked and each match overwrites the fields, so when several
        // opening skill buildings cover this house the last one in list order wins.
        foreach (var busy in buildings)
        {
            // 职业建筑
            if (busy.m_BUILDING_DATA.m_type != EBuildingType.Skill)
            {
                continue;
            }
            var busySkillData = busy as BuildingData_Skill;
            // 播放中的建筑不为null且在范围内
            if (busySkillData.m_stateMgr.State != ESkillBuildingState.SkillOpening
                || !TT2Helper.InRange(busy.m_pos, m_pos, busySkillData.SelectBuildingAreaRange))
            {
                continue;
            }
            // 配置项(随机抽取)
            int carsId = busySkillData.m_BUILDING_DATA.m_SKILL_BUILDING.CARS[UnityEngine.Random.Range(0, busySkillData.m_BUILDING_DATA.m_SKILL_BUILDING.CARS.Length)];

            CARS_DATA cars = null;
            // A car id missing from DICT_CARS keeps the walking defaults or an earlier match;
            // m_animSpeed is never changed by a car.
            if (DICT_CARS.Para.TryGetValue(carsId, out cars))
            {
                m_peoplePrefab = cars.PREFAB;
                m_moveSpeed = cars.SPEED;
                m_carsName = cars.NAME;
            }
        }
    }

}
