/*
 * Base class for states. On construction it builds one condition object for each map entry, in map
 * order. UpdateConditions tests them in that order, and on the first that passes it asks the
 * owner's state manager to switch state. Earlier entries therefore take priority, and at most one
 * transition happens per call. Subclasses override Enter, Update and Exit, which
 * CharacterStateManager calls around each transition.
 */
using System.Collections.Generic;

/// <summary>
/// 状态基类
/// </summary>
public abstract class FSMStateBase
{
    /// <summary>
    /// 行为角色
    /// </summary>
    protected Character m_owner;

    private FSMStateData m_stateData; //fsm状态初始化数据

    /// <summary>
    /// CharacterStateManager.GetState matches states by this id.
    /// </summary>
    public FSMStateId m_stateId; //状态id

    private List<FSMConditionBase> m_conditionList; //条件列表
    private List<FSMConditionToStateMap> m_mapList; //条件到状态映射列表

    public FSMStateBase(Character owner, FSMStateData stateData)
    {
        m_owner = owner;
        m_stateData = stateData;
        InitFSMState(m_stateData);
    }

    /// <summary>
    /// 初始化状态参数
    /// </summary>
    /// <param name="stateData"></param>
    private void InitFSMState(FSMStateData stateData)
    {
        m_stateId = stateData.m_curStateId;
        var conditionIdList = new List<FSMConditionId>();
        foreach (var temp in stateData.m_mapList)
        {
            conditionIdList.Add(temp.m_conditionId);
        }
        // Built from the same entries as m_mapList, so every condition's id has a mapping.
        m_conditionList = FSMFactory.CreateCondition(conditionIdList);
        m_mapList = stateData.m_mapList;
    }

    /// <summary>
    /// 进入状态
    /// </summary>
    public virtual void Enter()
    {
    }

    /// <summary>
    /// 刷新状态
    /// </summary>
    public virtual void Update(int targetId, float deltaTime)
    {
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    public virtual void Exit()
    {
    }

    /// <summary>
    /// 刷新状态条件满足状况
    /// </summary>
    public void UpdateConditions()
    {
        foreach (FSMConditionBase temp in m_conditionList)
        {
            var verify = temp.UpdateConditionHandler(m_owner);
            if (verify)
            {
                var nextStateId = GetNextStateId(temp.m_conditionId);
                // ChangeState runs this state's Exit and the next state's Enter synchronously,
                // still inside this loop; break stops checks on the state that has just been
                // exited.
                m_owner.StateManager.ChangeState(nextStateId);
                break;
            }
        }
    }
    
    /// <summary>
    /// 根据条件获取下个状态
    /// </summary>
    /// <param name="conditionId"></param>
    /// <returns></returns>
    private FSMStateId GetNextStateId(FSMConditionId conditionId)
    {
        // Conditions come from m_mapList, so a match exists. When a condition id appears twice,
        // the first mapping wins.
        var result = m_mapList.Find((temp) => temp.m_conditionId == conditionId);
        return result.m_nextStateId;
    }
}
