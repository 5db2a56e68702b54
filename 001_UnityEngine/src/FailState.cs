/// <summary>
/// Waits for two completions before returning to play. Entering clears both flags and notifies the
/// controller, and OnAddTimeFinished and OnAddHpFinished can set the flags in either order. The
/// first Update that sees both clears them and returns Playing; until then it returns Failed.
/// </summary>
public class FailState : BattleState
{
    bool m_addTimeFinished;
    bool m_addHpFinished;

    public FailState(MineBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Failed;
    }

    public override BattleStateID Update()
    {
        if (m_addTimeFinished && m_addHpFinished)
        {
            m_addTimeFinished = false;
            m_addHpFinished = false;
            Debugger.Log("[dbg] 从Fail 到Play");
            return BattleStateID.Playing;
        }
        return m_stateID;
    }

    public override void EnterState()
    {
        m_addTimeFinished = false;
        m_addHpFinished = false;
        m_battleCtrl.OnEnterFailedState();
    }

    public override void LeaveState()
    {        
    }

    public void OnAddTimeFinished()
    {
        m_addTimeFinished = true;
    }

    public void OnAddHpFinished()
    {
        m_addHpFinished = true;
    }
}
