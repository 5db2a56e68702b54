/*
 * Cooldown state of a skill building between two stored timestamps. Update calls CoolDownFinish on
 * the owning building once the end time is reached, and ExitState plays a cooldown-finished sound
 * after the base exit.
 */
using UnityEngine;

/// <summary>
/// 冷却状态（技能建筑不可用）
/// </summary>
public class SkillBuildingState_SkillCooling : SkillBuildingStateData
{
    /// <summary>
    /// 冷却开始时间
    /// </summary>
    public int m_startCoolingTimeStamp;
    /// <summary>
    /// 冷却结束时间
    /// </summary>
    public int m_endCoolingTimeStamp;

    #region Properties

    public override ESkillBuildingState State
    {
        get { return ESkillBuildingState.SkillCooling; }
    }

    /// <summary>
    /// 剩余时间
    /// </summary>
    public int LeftTime
    {
        // Goes negative after the end time; Update treats any value of 0 or below as finished.
        get { return m_endCoolingTimeStamp - TimeHelper.GetTimeStamp(); }
    }

    /// <summary>
    /// 冷却总时间
    /// </summary>
    public int Duration
    {
        get { return m_endCoolingTimeStamp - m_startCoolingTimeStamp; }
    }

    /// <summary>
    /// 进度百分比
    /// </summary>
    public float Progress
    {
        // Example: start 100, end 160, now 130 gives Duration 60 and LeftTime 30, so progress is
        // 0.5.
        get { return ((float)Duration - (float)LeftTime) / Duration; }
    }

    #endregion

    #region Function

    public SkillBuildingState_SkillCooling
        (BuildingData_Skill skill
        , int startTimeStamp
        , int endTimeStamp)
        : base(skill)
    {
        m_startCoolingTimeStamp = startTimeStamp;
        m_endCoolingTimeStamp = endTimeStamp;
    }

    public override void Update(BuildingData_Skill buildingData)
    {
        if (LeftTime <= 0)
        {
            // Uses the building stored by the base state rather than the parameter.
            m_skillBuilding.CoolDownFinish();
        }
    }

    public override void ExitState(BuildingData_Skill buildingData)
    {
        base.ExitState(buildingData);
        // 播放冷却完成音效
        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Skill_CoolDownFinish);
    }
    #endregion
}
