/// <summary>
/// 状态改变的条件
/// </summary>
public abstract class FSMConditionBase
{
    /// <summary>
    /// UpdateConditions uses this id to look up which state to switch to.
    /// </summary>
    public FSMConditionId m_conditionId;

    /// <summary>
    /// The owning state calls this every update; returning true picks the next state mapped to
    /// m_conditionId.
    /// </summary>
    public abstract bool UpdateConditionHandler(Character owner);

    public FSMConditionBase(FSMConditionId conditionId)
    {
        m_conditionId = conditionId;
    }
}
