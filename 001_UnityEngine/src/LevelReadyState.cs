/// <summary>
/// 闯关模式下的准备阶段
/// </summary>
public class LevelReadyState : LevelBattleState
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
    /// Uses the Ready ID, which UILevelBattle compares against CurStateID when the add-time
    /// animation ends.
    /// </summary>
    public LevelReadyState(LevelBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Ready;
    }

    /// <summary>
    /// Moves to Playing only after both element creation and the add-time animation have finished,
    /// in either order. The flags are cleared on the way out.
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
        // Clearing the flags on entry stops a previous round from skipping this wait.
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
        m_createElementsFinished = true;
        // Sets the flag before notifying the controller.
        m_battleCtrl.OnCreateAllElementsFinished();
    }

    public void OnAddTimeFinished()
    {
        // Called from UILevelBattle.OnAddTimeTipsFinished while Ready is the current state.
        m_addTimeFinished = true;
    }
}
