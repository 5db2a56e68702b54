/// <summary>
/// Waits until both the add-time and add-HP steps finish, then returns to Playing. UILevelBattle
/// reports add-time completion while this state is current. Entering clears both flags, and the
/// Update that sees both set clears them again before returning Playing.
/// </summary>
public class LevelFailedState : LevelBattleState
{
    bool m_addTimeFinished;
    bool m_addHpFinished;

    public LevelFailedState(LevelBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Failed;
    }

    public override BattleStateID Update()
    {
        if (m_addTimeFinished && m_addHpFinished)
        {
            m_addTimeFinished = false;
            m_addHpFinished = false;
            Debugger.Log("[dbg] 从Fail 到 Play");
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
