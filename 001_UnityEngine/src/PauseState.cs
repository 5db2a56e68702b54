/// <summary>
/// Pause state: entering only notifies the controller; the inherited Update keeps returning Pause.
/// </summary>
public class PauseState : BattleState 
{
    public PauseState(MineBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Pause;
    }

    public override void EnterState()
    {
        m_battleCtrl.OnEnterPauseState();
    }
}
