/// <summary>
/// Runs one StateBase at a time: ChangeState exits the old state and then enters the new one with
/// the shared data, and Update forwards to the current state only while Playing. The expected order
/// is SetStartState, then StartState. Because StartState passes the current state back to
/// ChangeState, that state is exited once before it is entered. Stop and ResetToBeginning don't
/// call ExitState, and after Stop the current state is null, so StartState enters nothing until
/// SetStartState or ResetToBeginning restores one.
/// </summary>
public class StateMgrBase
{
    public enum EStateMgrState
    {
        Playing,
        Stop,
    }

    private StateBase m_startState;                       // 初始状态,重置预演时使用
    private StateBase m_currentState;             // 当前状态
    protected StateDataBase m_stateDataBase;        // 本状态机数据基类

    public EStateMgrState m_stateMgrState = EStateMgrState.Stop;

    public StateMgrBase(StateDataBase stateData)
    {
        m_stateDataBase = stateData;
    }

    public void ChangeState(StateBase nextState)
    {
        // 当前状态退出
        if (m_currentState != null)
        {
            m_currentState.ExitState();
        }

        // 设置当前状态
        m_currentState = nextState;

        // 当前状态进入
        if (m_currentState != null)
        {
            m_currentState.EnterState(this, m_stateDataBase);
        }
    }

    /// <summary>
    /// 外部调用,更新动作
    /// </summary>
    public void Update()
    {
        if (m_stateMgrState == EStateMgrState.Playing)
        {
            if (m_currentState != null)
            {
                m_currentState.Update();
            }
        }
    }

    /// <summary>
    /// 外部调用,停止预演
    /// </summary>
    public void Stop()
    {
        m_stateMgrState = EStateMgrState.Stop;
        m_currentState = null;
    }

    /// <summary>
    /// 状态重置
    /// </summary>
    public void ResetToBeginning()
    {
        m_currentState = m_startState;
        m_stateMgrState = EStateMgrState.Stop;
    }

    /// <summary>
    /// 预演开始
    /// </summary>
    public void StartState()
    {
        m_stateMgrState = EStateMgrState.Playing;
        ChangeState(m_currentState);
    }

    /// <summary>
    /// 设置初始动作
    /// </summary>
    /// <param name="startState"></param>
    public void SetStartState(StateBase startState)
    {
        m_currentState = m_startState = startState;
    }
}
