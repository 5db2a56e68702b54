/*
 * Plain data describing a state machine: the default state id, and for each state an ordered list
 * of condition-to-next-state pairs. FSMStateBase turns each pair into a condition object, and the
 * order of a list is the order its conditions are tested each update.
 */
using System.Collections.Generic;

/// <summary>
/// Fsm数据
/// </summary>
public class FSMData
{
    /// <summary>
    /// 默认状态id
    /// </summary>
    public FSMStateId m_defaultStateId;
    /// <summary>
    /// 状态数据列表
    /// </summary>
    public List<FSMStateData> m_stateDataList;

    public FSMData()
    {
        // A default-built FSMData has no states and starts in None.
        m_defaultStateId = FSMStateId.None;
        m_stateDataList = null;
    }

    public FSMData(FSMStateId defaultStateId, List<FSMStateData> stateDataList)
    {
        m_defaultStateId = defaultStateId;
        m_stateDataList = stateDataList;
    }
}

/// <summary>
/// 状态数据
/// </summary>
public struct FSMStateData
{
    public FSMStateId m_curStateId;
    public List<FSMConditionToStateMap> m_mapList;

    public FSMStateData(FSMStateId stateId, List<FSMConditionToStateMap> mapList)
    {
        m_curStateId = stateId;
        m_mapList = mapList;
        // A null map list becomes empty, so FSMStateBase can always iterate it; a state with no
        // maps never leaves once entered.
        if (m_mapList == null)
        {
            m_mapList = new List<FSMConditionToStateMap>();
        }
    }
}

/// <summary>
/// 条件状态映射
/// </summary>
public struct FSMConditionToStateMap
{
    public FSMConditionId m_conditionId;
    public FSMStateId m_nextStateId;

    public FSMConditionToStateMap(FSMConditionId conditionId, FSMStateId nextStateId)
    {
        m_conditionId = conditionId;
        m_nextStateId = nextStateId;
    }
}
