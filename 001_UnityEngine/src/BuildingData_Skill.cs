/*
 * Drives a skill building through a fixed set of states (locked, repairing, normal, skill running,
 * cooling) with a small state machine whose state objects are created once per building. The
 * building's public methods check the current state, switch it through SkillBuildingStateMgr and
 * notify TT2ControlCenter. The repair state advances itself every frame and calls RepairFinish
 * when its timer is full. Saved timers passed to the constructor let repair and cooling resume
 * from stored values.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuildingData_Skill : BuildingData_Base {
    public SkillBuildingStateMgr m_stateMgr;
    public override int SelectBuildingAreaRange { get { return m_BUILDING_DATA.m_SKILL.RANGE; } }
    /// <summary>
    /// Moving needs the base rules plus a Normal or cooling state, so a building cannot move while
    /// locked, repairing or running its skill.
    /// </summary>
    public override bool CanMove { get { return base.CanMove && (m_stateMgr.State == ESkillBuildingState.Normal || m_stateMgr.State == ESkillBuildingState.SkillCooling); } }
    public int m_todayUseTimes;

    /// <summary>
    /// Repair needs an unlocked area, the Lock state and at least one neighbour that is not
    /// Wasteland; a building with only empty sides or wasteland around it cannot be repaired.
    /// </summary>
    public bool CanRepair {
        get {
            if (TT2Helper.AreaIsUnlock(m_pos.areaId) && m_stateMgr.State == ESkillBuildingState.Lock) {
                if ((m_leftBuilding == null || m_leftBuilding.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
                   && (m_rightBuilding == null || m_rightBuilding.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
                   && (m_topBuilding == null || m_topBuilding.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
                   && (m_bottomBuilding == null || m_bottomBuilding.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)) {
                    return false;
                }
                return true;
            }
            return false;
        }
    }

    public BuildingData_Skill(CellPosition pos, int buildingId, ESkillBuildingState state, float repairTime = 0, float skillOpeningLeftSeconds = 0, int startCoolingTimeStamp = 0, int endCoolingTimeStamp = 0)
        : base(pos, buildingId) {
        // All state objects are built up front with their saved timers, so GetState can reach a
        // state's data before it is current; ChangeState then enters the requested starting state.
        m_stateMgr = new SkillBuildingStateMgr(this);
        m_stateMgr.m_datas = new List<SkillBuildingStateData>
        {
            new SkillBuildingState_Lock(this),
            new SkillBuildingState_Repair(this,repairTime),
            new SkillBuildingState_Normal(this),
            new SkillBuildingState_SkillOpening(this,skillOpeningLeftSeconds),
            new SkillBuildingState_SkillCooling(this,startCoolingTimeStamp,endCoolingTimeStamp),
        };
        m_stateMgr.ChangeState(state);
    }

    public override void Update() {
        m_stateMgr.Update();
    }

    public bool Repair() {
        if (CanRepair) {
            m_stateMgr.ChangeState(ESkillBuildingState.Repair);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Called from the repair state's Update once the timer is full; the game is saved to memory
    /// before the state moves to Normal and the control center and condition manager are told.
    /// Outside Repair it only logs an error and returns false.
    /// </summary>
    public bool RepairFinish() {
        if (m_stateMgr.State == ESkillBuildingState.Repair) {
            Singleton<GameSaver>.Instance.SaveToMemory();
            Debugger.Log("[kai]技能建筑修复完成");
            m_stateMgr.ChangeState(ESkillBuildingState.Normal);
            TT2ControlCenter.Instance.SkillBuildingRepairFinish(this);
            UnitySingleton<TeacherConditionMrg>.Instance.OnRepairBuffBuilding(m_BUILDING_DATA.m_prefabId);
            return true;
        }
        else {
            Debugger.LogError("[kai]技能建筑已修复，不能重复修复");
            return false;
        }
    }

    public float GetRepairSeconds() {
        if (m_stateMgr.State == ESkillBuildingState.Repair) {
            var state = m_stateMgr.m_curState as SkillBuildingState_Repair;
            return state.m_repairTime;
        }
        return 0;
    }

    public float GetRepairLeftSeconds() {
        if (m_stateMgr.State == ESkillBuildingState.Repair) {
            var state = m_stateMgr.m_curState as SkillBuildingState_Repair;
            return state.m_repairLeftTime;
        }
        return 0;
    }

    public float GetSkillDuration() {
        if (m_stateMgr.State == ESkillBuildingState.SkillOpening) {
            var state = m_stateMgr.m_curState as SkillBuildingState_SkillOpening;
            return state.m_duration;
        }
        return 0;
    }

    /// <summary>
    /// Reads the cooling window from the cooling state object whatever the current state is, so it
    /// can return values seeded at construction or left from the last cooldown.
    /// </summary>
    public int GetCoolDownTimeStamp(out int startTimeStamp) {
        var state = m_stateMgr.GetState(ESkillBuildingState.SkillCooling) as SkillBuildingState_SkillCooling;
        startTimeStamp = state.m_startCoolingTimeStamp;
        return state.m_endCoolingTimeStamp;
    }

    public void SetCoolDownTimeStamp(int startTime, int endTime) {
        var state = m_stateMgr.GetState(ESkillBuildingState.SkillCooling) as SkillBuildingState_SkillCooling;
        state.m_startCoolingTimeStamp = startTime;
        state.m_endCoolingTimeStamp = endTime;
    }

    /// <summary>
    /// A skill starts only from Normal and only while today's use count is below the server's
    /// SkillTimesEveryday limit; the count rises before the switch, and the running state's
    /// duration is cleared so no earlier value is carried in.
    /// </summary>
    public bool StartSkill() {
        if (m_stateMgr.State == ESkillBuildingState.Normal) {
            if (m_todayUseTimes >= DICT_SERVER_CONSTANT.Para[(int)EServerConstantType.SkillTimesEveryday].VALUE1) {
                return false;
            }
            m_todayUseTimes++;
            var state = m_stateMgr.GetState(ESkillBuildingState.SkillOpening) as SkillBuildingState_SkillOpening;
            state.m_duration = 0;
            m_stateMgr.ChangeState(ESkillBuildingState.SkillOpening);

            if (m_BUILDING_DATA.m_SKILL.BUSINESSMAN_COUNT > 0) {
                Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.UseSkill();
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UseBusinessmanSkill));
                TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.UseBusinessmanSkill, 0, 1, null);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Cooling runs from now to now plus the skill's COOLING value: started at stamp 1000 with
    /// COOLING 300, it ends at 1300. Both stamps are written before ChangeState so they are already
    /// set when the cooling state is entered.
    /// </summary>
    public void SkillFinish() {
        if (m_stateMgr.State == ESkillBuildingState.SkillOpening) {
            var state = m_stateMgr.GetState(ESkillBuildingState.SkillCooling) as SkillBuildingState_SkillCooling;
            state.m_startCoolingTimeStamp = TimeHelper.GetTimeStamp();
            state.m_endCoolingTimeStamp = state.m_startCoolingTimeStamp + m_BUILDING_DATA.m_SKILL.COOLING;
            m_stateMgr.ChangeState(ESkillBuildingState.SkillCooling);
            if (TT2ControlCenter.Instance) {
                TT2ControlCenter.Instance.FinishSkill(this);
            }
        }
    }

    public void CoolDownFinish() {
        if (m_stateMgr.State == ESkillBuildingState.SkillCooling) {
            m_stateMgr.ChangeState(ESkillBuildingState.Normal);
            TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.Skill_CoolDownFinish, 0, 1, null);
        }
    }
}

public class SkillBuildingStateMgr {
    public SkillBuildingStateData m_curState;
    public BuildingData_Skill m_skillBuilding;
    public ESkillBuildingState State {
        get {
            if (m_curState == null) {
                return ESkillBuildingState.None;
            }
            return m_curState.State;
        }
    }
    public List<SkillBuildingStateData> m_datas = new List<SkillBuildingStateData>();

    public SkillBuildingStateMgr(BuildingData_Skill skill) {
        m_skillBuilding = skill;
    }

    /// <summary>
    /// Asking for the current state does nothing, so no exit or enter runs. Otherwise the old state
    /// exits and the first entry in m_datas with the requested type is entered; if none matches,
    /// m_curState stays null and State reads None.
    /// </summary>
    public void ChangeState(ESkillBuildingState state) {
        if (m_curState != null) {
            if (m_curState.State == state) {
                return;
            }
            m_curState.ExitState(m_skillBuilding);
            m_curState = null;
        }
        m_curState = m_datas.Find(x => x.State == state);
        if (m_curState != null) {
            m_curState.EnterState(m_skillBuilding);
        }
    }

    public void Update() {
        if (m_curState != null) {
            m_curState.Update(m_skillBuilding);
        }
    }

    /// <summary>
    /// Returns the state object even when it is not current, letting callers prepare its data
    /// before switching.
    /// </summary>
    public SkillBuildingStateData GetState(ESkillBuildingState state) {
        return m_datas.Find(x => x.State == state);
    }
}

/// <summary>
/// Base for one skill-building state: each subclass reports its type, and the manager calls
/// EnterState, Update and ExitState with the owning building; the defaults do nothing.
/// </summary>
public abstract class SkillBuildingStateData {
    public BuildingData_Skill m_skillBuilding;
    public abstract ESkillBuildingState State { get; }

    public SkillBuildingStateData(BuildingData_Skill skill) {
        m_skillBuilding = skill;
    }

    public virtual void EnterState(BuildingData_Skill buildingData) {
    }
    public virtual void Update(BuildingData_Skill buildingData) {
    }
    public virtual void ExitState(BuildingData_Skill buildingData) {
    }
}

public class SkillBuildingState_Lock : SkillBuildingStateData {
    public override ESkillBuildingState State {
        get {
            return ESkillBuildingState.Lock;
        }
    }

    public SkillBuildingState_Lock(BuildingData_Skill skill) : base(skill) {
    }
}

public class SkillBuildingState_Repair : SkillBuildingStateData {
    public float m_repairTime;
    public float m_repairMaxTime;
    public float m_repairLeftTime;
    public float m_repairProgress;
    public override ESkillBuildingState State {
        get {
            return ESkillBuildingState.Repair;
        }
    }

    /// <summary>
    /// repairTime seeds the elapsed time so a saved repair continues; the full duration comes from
    /// the building's REPAIR_TIME.
    /// </summary>
    public SkillBuildingState_Repair(BuildingData_Skill skill, float repairTime) : base(skill) {
        m_repairTime = repairTime;
        m_repairMaxTime = skill.m_BUILDING_DATA.m_SKILL_BUILDING.REPAIR_TIME;

    }
    /// <summary>
    /// Once elapsed time reaches the full duration, progress is pinned to 1 and RepairFinish moves
    /// the building to Normal. A frame can overshoot first: with a duration of 10, elapsed 9.98 and
    /// deltaTime 0.05, elapsed becomes 10.03 and finishing happens on the next frame. A zero
    /// duration finishes on the first Update, before any division.
    /// </summary>
    public override void Update(BuildingData_Skill buildingData) {
        if (m_repairTime >= m_repairMaxTime) {
            m_repairLeftTime = 0;
            m_repairProgress = 1;
            buildingData.RepairFinish();
            return;
        }

        m_repairTime += Time.deltaTime;
        m_repairProgress = m_repairTime / m_repairMaxTime;
        m_repairLeftTime = m_repairMaxTime - m_repairTime;


    }
}

public class SkillBuildingState_Normal : SkillBuildingStateData {
    public override ESkillBuildingState State {
        get {
            return ESkillBuildingState.Normal;
        }
    }

    public SkillBuildingState_Normal(BuildingData_Skill skill) : base(skill) {
    }

}
