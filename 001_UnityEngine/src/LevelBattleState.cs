/*
 * Base for battle states: each keeps its ID and the controller, subclasses override EnterState,
 * Update and LeaveState, and the default Update returns its own ID.
 */
using pb = global::ProtoBuf;
public class LevelBattleState {
    protected BattleStateID m_stateID;
    protected LevelBattleController m_battleCtrl;
    public BattleStateID StateID => m_stateID;

    public LevelBattleState(LevelBattleController ctrl) {
        m_battleCtrl = ctrl;
    }

    public virtual void EnterState() {

    }

    public virtual BattleStateID Update() {
        return m_stateID;
    }

    public virtual void LeaveState() {

    }
}
