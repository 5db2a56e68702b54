/*
 * Defines one state of a simple state machine. Entering stores the manager and shared data, then
 * runs the subclass hook followed by the optional delegate; exiting does the same. Each Update
 * runs the hooks, then tests the transition conditions and asks the manager to switch on the first
 * one that holds.
 */
using System.Collections.Generic;

public class StateBase
{
    public delegate void EnterStateDelegate(StateMgrBase stateMgr, StateDataBase data);
    public delegate void ExitStateDelegate();
    public delegate void UpdateStateDelegate();

    protected StateMgrBase m_stateMgrBase;           // 状态管理器父级
    protected StateDataBase m_stateDataBase;    // 状态基类
    /// <summary>
    /// Maps each condition to the state it leads to; SetConditions replaces the whole map.
    /// </summary>
    public Dictionary<ConditionBase, StateBase> m_conditionDict = new Dictionary<ConditionBase, StateBase>();   // 状态转换条件集

    // 定义回调函数
    public EnterStateDelegate m_enterStateDelegate;
    public UpdateStateDelegate m_updateStateDelegate;
    public ExitStateDelegate m_exitStateDelegate;

    public void EnterState(StateMgrBase stateMgr, StateDataBase dataBase)
    {
        m_stateMgrBase = stateMgr;
        m_stateDataBase = dataBase;

        EnterStateInherit();

        if (m_enterStateDelegate != null)
            m_enterStateDelegate(m_stateMgrBase, m_stateDataBase);
    }

    protected virtual void EnterStateInherit() { }

    public void Update()
    {
        UpdateInherit();

        if (m_updateStateDelegate != null)
            m_updateStateDelegate();

        ConditionSuccess();
    }

    protected virtual void UpdateInherit() { }

    public void ExitState()
    {
        ExitStateInherit();

        if (m_exitStateDelegate != null)
            m_exitStateDelegate();
    }

    protected virtual void ExitStateInherit() { }

    /// <summary>
    /// 转换到对应状态条件是否满足
    /// </summary>
    public void ConditionSuccess()
    {
        // Dictionary enumeration order isn't specified, so when several conditions hold, which
        // target is chosen isn't guaranteed. The break stops after the first switch, because
        // ChangeState has already exited this state.
        foreach (var item in m_conditionDict)
        {
            if (item.Key.ConditionComplete(m_stateDataBase) == true)
            {
                m_stateMgrBase.ChangeState(item.Value);
                break;
            }
        }
    }

    /// <summary>
    /// 设置状态跳转条件
    /// </summary>
    public void SetConditions(Dictionary<ConditionBase, StateBase> conditionDict)
    {
        if (conditionDict != null)
        {
            // The caller's dictionary is kept by reference, so later edits to it change this
            // state's transitions; null keeps the current map.
            m_conditionDict = conditionDict;
        }
    }
}

/// <summary>
/// 状态机跳转条件
/// </summary>
public abstract class ConditionBase
{
    /// <summary>
    /// 该方法为抽象方法,继承的子条件类中必须要实现此方法
    /// </summary>
    /// <param name="dataBase"></param>
    /// <returns></returns>
    public abstract bool ConditionComplete(StateDataBase dataBase);
}
