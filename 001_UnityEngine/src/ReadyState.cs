/// <summary>
/// 闯关模式下的准备阶段
/// </summary>
public class ReadyState : BattleState
{

    /// <summary>
    /// 创建完元素的标记
    /// </summary>
    bool m_createElementsFinished;
    /// <summary>
    /// 添加时间标记
    /// </summary>
    bool m_addTimeFinished;

    /// <summary>
    /// Uses the Ready ID, under which BattleStateSys registers this state.
    /// </summary>
    public ReadyState(MineBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Ready;
    }

    /// <summary>
    /// Stays in Ready until both element creation and the add-time step have finished, in either
    /// order. It then clears the flags and returns Playing.
    /// </summary>
    public override BattleStateID Update()
    {
        if (m_createElementsFinished && m_addTimeFinished)
        {
            m_createElementsFinished = false;
            m_addTimeFinished = false;
            return BattleStateID.Playing;
        }

        return StateID;
    }

    public override void EnterState()
    {
        // The flags are reset on every entry so a previous round cannot skip the wait.
        m_createElementsFinished = false;
        m_addTimeFinished = false;
        m_battleCtrl.OnEnterReadyState();
    }

    public override void LeaveState()
    {
        m_battleCtrl.OnLeaveReadyState();
    }

    public void OnCreateAllElementsFinished()
    {
        // The flag is set before the controller is told, so it is already in place when the
        // controller reacts.
        m_createElementsFinished = true;
        m_battleCtrl.OnCreateAllElementsFinished();
    }

    public void OnAddTimeFinished()
    {
        // Marks the add-time step done; Update checks it together with element creation.
        m_addTimeFinished = true;
    }
}
