
/// <summary>
/// 死亡状态
/// </summary>
public class FSMStateDeath : FSMStateBase
{
    /// <summary>
    /// Adds no behaviour; under the default data it moves on at the next condition check.
    /// </summary>
    public FSMStateDeath(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }
}
