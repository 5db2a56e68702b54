using UnityEngine;

/// <summary>
/// Base of the battle states. It holds its id and controller, and Update returns its own id to stay
/// put.
/// </summary>
public class BattleState
{
    /// <summary>
    /// 状态id
    /// </summary>
    protected BattleStateID m_stateID;

    /// <summary>
    /// 状态id
    /// </summary>
    public BattleStateID StateID
    {
        get { return m_stateID; }
    }

    /// <summary>
    /// 控制器
    /// </summary>
    protected MineBattleController m_battleCtrl;

    public BattleState(MineBattleController ctrl)
    {
        m_battleCtrl = ctrl;
    }

    /// <summary>
    /// 进入状态调用
    /// </summary>
    public virtual void EnterState()
    {

    }

    /// <summary>
    /// Update
    /// </summary>
    /// <returns>返回输入状态</returns>
    public virtual BattleStateID Update()
    {
        return m_stateID;
    }

    /// <summary>
    /// 离开状态调用
    /// </summary>
    public virtual void LeaveState()
    {

    }
}
