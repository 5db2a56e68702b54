/// <summary>
/// End state: entering logs and calls the controller's end handler, and leaving calls its leave
/// handler.
/// </summary>
public class EndState : BattleState 
{
    public EndState(MineBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.End;
    }

    public override void EnterState()
    {
        Debugger.LogDebug("[dbg] EnterEndState");
        m_battleCtrl.OnEnterEndState();
    }

    public override void LeaveState()
    {
        m_battleCtrl.OnLeaveEndState();
    }
}
