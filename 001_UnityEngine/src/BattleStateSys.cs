/*
 * Holds one instance of each battle state, keyed by its BattleStateID, and runs the current one.
 * Each Update calls the current state's Update and passes the returned ID to ChangeState, so a
 * state stays active by returning its own ID. MakeStates registers the states and then asks for
 * None, which never switches anything: CurState stays null until ChangeState is called with
 * another registered ID.
 */
using System.Collections.Generic;

public class BattleStateSys
{
    /// <summary>
    /// Set by the constructor, so Instance refers to the most recently constructed system.
    /// </summary>
    private static BattleStateSys m_instance;

    private Dictionary<BattleStateID, BattleState> m_states;

    public BattleStateID CurStateID
    {
        get { return (CurState != null) ? CurState.StateID : BattleStateID.None; }
    }

    public BattleState CurState
    {
        get;
        private set;
    }

    public static BattleStateSys Instance
    {
        get { return m_instance; }
    }

    public BattleStateSys()
    {
        m_instance = this;
        m_states = new Dictionary<BattleStateID, BattleState>();
    }

    public void Update()
    {
        if (CurState != null)
        {
            // Returning the current ID is a no-op here, because ChangeState ignores the ID that is
            // already active.
            ChangeState(CurState.Update());
        }
    }

    public void MakeStates(MineBattleController ctrl)
    {
        AddState(new BattleState(ctrl));
        AddState(new ReadyState(ctrl));   
        AddState(new PlayState(ctrl));
        AddState(new PauseState(ctrl));
        AddState(new FailState(ctrl));
        AddState(new BalanceState(ctrl));
        AddState(new EndState(ctrl));

        ChangeState(BattleStateID.None);
    }

    private void AddState(BattleState state)
    {
        // Dictionary.Add throws on a duplicate key, so every registered state needs a distinct
        // StateID.
        m_states.Add(state.StateID, state);
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="stateID">状态ID</param>
    public void ChangeState(BattleStateID stateID)
    {
        // Unregistered IDs are ignored and the current state stays active.
        if (!m_states.ContainsKey(stateID))
        {
            return;
        }

        if (stateID == CurStateID)
        {
            return; 
        }

        BattleState newState = m_states[stateID];
        // The new state is entered before the old one is left, and CurState changes only
        // afterwards, so during both calls CurStateID still reports the old state.
        newState.EnterState();
        if (CurState != null)
        {
            CurState.LeaveState();
        }

        CurState = newState;
    }

    public BattleState GetBattleState(BattleStateID stateID)
    {
        // Returns null for an unregistered ID; callers that cast the result must allow for that.
        if (!m_states.ContainsKey(stateID)) { return null; }
        return m_states[stateID];
    }
}
