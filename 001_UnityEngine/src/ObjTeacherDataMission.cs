/*
 * Mission lesson that counts progress toward the table's MISSION_PROGRESS. When a lesson is
 * created, the constructor seeds progress from tallies already recorded in the system values, so
 * past activity counts. After that, AddProgress adds the count of each matching player operation.
 * m_maxProgress is not saved; the overridden UpdateTeacherData restores it from the table, both
 * during construction and on each enter-game.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class ObjTeacherDataMission : ObjTeacherData
{
    public double m_progress;
    /// <summary>
    /// Not saved; restored from MISSION_PROGRESS by UpdateTeacherData.
    /// </summary>
    [XmlIgnore] public double m_maxProgress;

    public double Progress
    {
        get
        {
            // Capped for display: progress 7 with max 5 gives 5.
            return Math.Min(m_progress, m_maxProgress);
        }
    }

    public float ProgressSlider
    {
        get
        {
            // Not capped: progress 7 with max 5 gives 1.4. A max of 0 gives Infinity, or NaN at
            // progress 0, because this is double division.
            return (float)(m_progress / m_maxProgress);
        }
    }

    public bool CanComplete
    {
        get
        {
            // Requires the Working state, so after Complete this stays false even with full
            // progress.
            return m_progress >= m_maxProgress && m_state == ETeacherDataState.Working;
        }
    }

    public ObjTeacherDataMission() : base()
    {
    }

    /// <summary>
    /// base(id) runs first, so m_TEACHER and m_maxProgress are already set when this switch reads
    /// the mission type.
    /// </summary>
    public ObjTeacherDataMission(int id) : base(id)
    {
        switch ((ETeacherMissionType)m_TEACHER.MISSION_TYPE)
        {
            // Equipment missions start at 1 without checking the map.
            case ETeacherMissionType.AllHouseHasEquipment:
                m_progress++;
                break;
            case ETeacherMissionType.HouseDressAssignEquipment:
                m_progress++;
                break;
            case ETeacherMissionType.AllHouseCloseToFactory:
                // Starts at 1 only if the current layout already puts every house close to a
                // factory.
                if (TT2ControlCenter.Instance.m_mapData.AllHouseCloseToFactory())
                {
                    m_progress++;
                }
                break;
            case ETeacherMissionType.OpenBriefcase:
                m_progress += ItemDataHelper.GetCount(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_openBriefcase, m_TEACHER.MISSION_OPEN_BRIEFCASE_ID);
                break;
            case ETeacherMissionType.BuyBuilding:
                // The table holds a series id; it is turned into that series' level-1 building id
                // to look up purchase records.
                m_progress += ItemDataHelper.GetCount(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_buyBuildings, TT2Helper.GetBuildingLevel1IdBySeriesId(m_TEACHER.MISSION_BUILDING_ID));
                break;
            case ETeacherMissionType.CombinateBuilding:
                // Combination records are looked up by the table's building id as is, with no
                // series conversion.
                m_progress += ItemDataHelper.GetCount(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_combinateBuildings, m_TEACHER.MISSION_BUILDING_ID);
                break;
            case ETeacherMissionType.CompleteOrderTimes:
                m_progress += Singleton<GameSaver>.Instance.Recoder.m_systemValue.CompleteOrderTimes;
                break;
            case ETeacherMissionType.HarvestItem:
                // Only the first entry of MISSION_HARVEST_ITEM is used.
                m_progress += ItemDataHelper.GetCount(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_harvestItems, m_TEACHER.MISSION_HARVEST_ITEM[0]);
                break;
            case ETeacherMissionType.UpgradeBusinessmanTimes:
                m_progress += Singleton<GameSaver>.Instance.Recoder.m_systemValue.UpgradeBusinessmanTimes;
                break;
            case ETeacherMissionType.UpgradeEquipmentTimes:
                m_progress += Singleton<GameSaver>.Instance.Recoder.m_systemValue.UpgradeEquipmentTimes;
                break;
            case ETeacherMissionType.UseRage:
                m_progress += Singleton<GameSaver>.Instance.Recoder.m_systemValue.UseRageTimes;
                break;
            case ETeacherMissionType.AddOnceBuff:
                m_progress += Singleton<GameSaver>.Instance.Recoder.m_systemValue.BuffAddValueTimes;
                break;
            // Other mission types, such as HouseCloseToAssignFactory and OpenBuffBuildingInfo,
            // start at 0.
            default:
                break;
        }
    }

    protected override void UpdateTeacherData()
    {
        base.UpdateTeacherData();

        // The base call must come first because it fills m_TEACHER, which this line reads.
        m_maxProgress = m_TEACHER.MISSION_PROGRESS;
    }

    /// <summary>
    /// Progress is added without checking state and can go past the maximum; Progress caps only
    /// what is shown.
    /// </summary>
    public void AddProgress(EPlayerOperationType type, int id, double count)
    {
        ETeacherMissionType e = (ETeacherMissionType)m_TEACHER.MISSION_TYPE;
        switch (type)
        {
            case EPlayerOperationType.BuyBuilding:
                // The bought building's id is turned into its series id before comparing, so
                // buying any level of the series counts.
                if (e == ETeacherMissionType.BuyBuilding && m_TEACHER.MISSION_BUILDING_ID == TT2Helper.GetSeriesId(id))
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.CombinateBuilding:
                if (e == ETeacherMissionType.CombinateBuilding && m_TEACHER.MISSION_BUILDING_ID == id)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.SellBuilding:
            case EPlayerOperationType.MoveBuilding:
            case EPlayerOperationType.ExchangeBuilding:
                // Checked after every sell, move or exchange, so each such operation while the
                // condition holds adds count again.
                if ((e == ETeacherMissionType.AllHouseCloseToFactory && TT2ControlCenter.Instance.m_mapData.AllHouseCloseToFactory())
                    || (e == ETeacherMissionType.HouseCloseToAssignFactory && TT2ControlCenter.Instance.m_mapData.HouseCloseToAssignFactory(m_TEACHER.MISSION_BUILDING_ID)))
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.HouseDressEquipment:
                // Only equipment lessons count dressing a house.
                if (e == ETeacherMissionType.AllHouseHasEquipment || e == ETeacherMissionType.HouseDressAssignEquipment)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.EquipmentAddExp:
                // Equipment experience gains feed the upgrade-equipment mission.
                if (e == ETeacherMissionType.UpgradeEquipmentTimes)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.UseRage:
                if (e == ETeacherMissionType.UseRage)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.Harvest:
                // Matches only the first harvest item in the row.
                if (e == ETeacherMissionType.HarvestItem && m_TEACHER.MISSION_HARVEST_ITEM[0] == id)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.CompleteOrder:
                if (e == ETeacherMissionType.CompleteOrderTimes)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.BusinessmanAddExp:
                // Businessman experience gains feed the upgrade-businessman mission.
                if (e == ETeacherMissionType.UpgradeBusinessmanTimes)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.BuffBuildingAddOnceValue:
                if (e == ETeacherMissionType.AddOnceBuff)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.OpenBuffBuildingPopout:
                // Opening the buff building popout feeds the OpenBuffBuildingInfo mission.
                if (e == ETeacherMissionType.OpenBuffBuildingInfo)
                {
                    m_progress += count;
                }
                break;
            case EPlayerOperationType.OpenBriefcase:
                if (e == ETeacherMissionType.OpenBriefcase && m_TEACHER.MISSION_OPEN_BRIEFCASE_ID == id)
                {
                    m_progress += count;
                }
                break;
            default:
                break;
        }
    }
}
