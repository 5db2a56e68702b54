/// <summary>
/// 闯关模式游戏进行中状态
/// </summary>
public class LevelPlayState : LevelBattleState
{
    float m_leftTime;

    public LevelPlayState(LevelBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Playing;
    }

    /// <summary>
    /// A win takes priority; otherwise the controller's OnPlayStateUpdate chooses the next state ID
    /// every frame.
    /// </summary>
    public override BattleStateID Update()
    {
        if (m_battleCtrl.isGameWin)
        {
            return BattleStateID.Balance;
        }

        return m_battleCtrl.OnPlayStateUpdate();

    }

    public override void EnterState()
    {
        m_leftTime = m_battleCtrl.LevelTime;
        // Runs on every entry, including a return from Failed or Pause.
        m_battleCtrl.OnEnterPlayState();
    }

    public override void LeaveState()
    {
        m_battleCtrl.OnLeavePlayState();
    }
}
