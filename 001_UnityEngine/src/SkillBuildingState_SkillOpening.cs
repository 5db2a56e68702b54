/*
 * Active state of a skill building: it adds frame time to m_duration and calls SkillFinish once
 * the total reaches the skill's DURATION.
 */
using UnityEngine;

/// <summary>
/// 建筑状态（开工状态，可以有加成数结算）
/// </summary>
public class SkillBuildingState_SkillOpening : SkillBuildingStateData
{
    // 当前操作
    public float m_duration;

    #region Properties

    /// <summary>
    /// Skill数据中的持续时间
    /// </summary>
    public int SkillDuration
    {
        get { return m_skillBuilding.m_BUILDING_DATA.m_SKILL.DURATION; }
    }

    public override ESkillBuildingState State
    {
        get { return ESkillBuildingState.SkillOpening; }
    }

    #endregion

    #region Function

    public SkillBuildingState_SkillOpening(BuildingData_Skill building, float duration)
        : base(building)
    {
        // Initial elapsed time; with 5 and DURATION 30, the skill finishes after 25 more seconds
        // of frame time.
        m_duration = duration;
    }

    public override void Update(BuildingData_Skill buildingData)
    {
        // 时间流逝到需求后回收次Buff
        m_duration += Time.deltaTime;
        if (m_duration >= SkillDuration)
        {
            buildingData.SkillFinish();
        }
    }
    #endregion
}
