/// <summary>
/// Level pause state: entering only notifies the controller, and the inherited Update keeps
/// returning Pause.
/// </summary>
public class LevelPauseState : LevelBattleState 
{
    public LevelPauseState(LevelBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Pause;
    }

    public override void EnterState()
    {
        m_battleCtrl.OnEnterPauseState();
    }
}
