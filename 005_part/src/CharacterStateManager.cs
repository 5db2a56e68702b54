/*
 * Runs one character's finite state machine. The state objects are built from FSMData by
 * FSMFactory, and one of them is current. Each Update runs the current state's behaviour and then
 * its conditions, and a condition that passes calls back into ChangeState, which swaps the current
 * state during that same update. Constructing with null data leaves the machine empty, and Update
 * then returns at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色状态管理器
/// </summary>
public class CharacterStateManager
{
    private int m_ownerId; //角色id
    private Character m_owner;

    private FSMData m_fsmData; //状态机数据
    private List<FSMStateBase> m_stateList; //状态列表
    private FSMStateId m_defaultStateId; //默认状态id

    private FSMStateId m_curStateId; //当前状态id
    private FSMStateBase m_curState; //当前状态

    /// <summary>
    /// 改变状态委托
    /// </summary>
    public ChangeState m_changeState;

    public CharacterStateManager(int ownerId, FSMData fsmData = null)
    {
        m_ownerId = ownerId;
        // The owner is looked up once by id and cached; every state and condition receives this
        // cached object.
        m_owner = TargetHelper.GetCharacter(m_ownerId);
        InitFsm(fsmData);
    }

    private void InitFsm(FSMData fsmData)
    {
        if (fsmData == null)
        {
            return;
        }
        m_fsmData = fsmData;
        m_stateList = FSMFactory.CreateState(m_owner, m_fsmData.m_stateDataList);
        m_defaultStateId = m_fsmData.m_defaultStateId;
        // The default state's Enter runs inside the constructor. m_changeState can only be
        // assigned afterwards, so the delegate never sees this first change.
        this.ChangeState(m_defaultStateId);
    }

    public void Update(int targetId, float deltaTime)
    {
        if (m_curState == null)
        {
            return;
        }
        m_curState.Update(targetId, deltaTime);
        // Conditions run after the state's own update. If one fires, the new state's Update first
        // runs on the next call.
        m_curState.UpdateConditions();
    }

    /// <summary>
    /// 退出fsm
    /// </summary>
    public void Exit()
    {
        // The current state is dropped without calling its Exit, so Update returns early from then
        // on; ChangeState can start it again.
        m_curState = null;
    }

    public void ChangeState(FSMStateId nextStateId)
    {
        //退出当前状态
        if (m_curState != null)
        {
            m_curState.Exit();
        }

        //获取下一个状态
        m_curStateId = nextStateId;
        // An id with no matching state leaves m_curState null. Update then stalls, and the
        // delegate below still fires with null.
        m_curState = GetState(m_curStateId);

        //进入下一状态
        if (m_curState != null)
        {
            m_curState.Enter();
        }

        //改变状态委托时间
        if (m_changeState != null)
        {
            // This fires on every call, including a change to the state that is already current,
            // which runs Exit and then Enter on the same object.
            m_changeState(m_curState);
        }
    }

    public FSMStateBase GetState(FSMStateId id)
    {
        if (m_stateList == null)
        {
            return null;
        }
        // Find returns the first state with this id, or null when none matches.
        var result = m_stateList.Find((temp) => temp.m_stateId == id);
        return result;
    }
}
