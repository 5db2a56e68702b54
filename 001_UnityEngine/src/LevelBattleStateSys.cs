/*
 * Level-mode copy of the battle state system, holding one LevelBattleState per BattleStateID and
 * running the current one. Each Update passes the current state's returned ID to ChangeState, so a
 * state stays put by returning its own ID. The static Instance is how UILevelBattle reaches the
 * Balance, Ready and Failed states to report animation completions. MakeStates ends with
 * ChangeState(None), which leaves CurState null, because None is either unregistered or equal to
 * CurStateID.
 */
using System.Collections.Generic;

public class LevelBattleStateSys
{
    /// <summary>
    /// Replaced by each constructor call, so the latest system is the one the UI reaches.
    /// </summary>
    private static LevelBattleStateSys m_instance;

    private Dictionary<BattleStateID, LevelBattleState> m_states;

    public BattleStateID CurStateID
    {
        get { return (CurState != null) ? CurState.StateID : BattleStateID.None; }
    }

    public LevelBattleState CurState
    {
        get;
        private set;
    }

    public static LevelBattleStateSys Instance
    {
        get { return m_instance; }
    }

    public LevelBattleStateSys()
    {
        m_instance = this;
        m_states = new Dictionary<BattleStateID, LevelBattleState>();
    }

    public void Update()
    {
        if (CurState != null)
        {
            // A state returning its own ID causes no transition, because ChangeState skips the
            // active ID.
            ChangeState(CurState.Update());
        }
    }

    public void MakeStates(LevelBattleController ctrl)
    {
        AddState(new LevelBattleState(ctrl));
        AddState(new LevelReadyState(ctrl));   
        AddState(new LevelPlayState(ctrl));
        AddState(new LevelPauseState(ctrl));
        AddState(new LevelFailedState(ctrl));
        AddState(new LevelBalanceState(ctrl));
        AddState(new LevelEndState(ctrl));

        ChangeState(BattleStateID.None);
    }

    private void AddState(LevelBattleState state)
    {
        // Dictionary.Add throws when two states share a StateID.
        m_states.Add(state.StateID, state);
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="stateID">状态ID</param>
    public void ChangeState(BattleStateID stateID)
    {
        // Unknown IDs leave the current state active.
        if (!m_states.ContainsKey(stateID))
        {
            return;
        }

        if (stateID == CurStateID)
        {
            return; 
        }

        LevelBattleState newState = m_states[stateID];
        // The new state's EnterState runs before the old state's LeaveState, while CurState still
        // points to the old state.
        newState.EnterState();
        if (CurState != null)
        {
            CurState.LeaveState();
        }

        CurState = newState;
    }

    public LevelBattleState GetBattleState(BattleStateID stateID)
    {
        // Returns null for an unregistered ID, so the UI's casts can produce null.
        if (!m_states.ContainsKey(stateID)) { return null; }
        return m_states[stateID];
    }
}
