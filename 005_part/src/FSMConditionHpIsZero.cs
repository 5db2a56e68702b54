/// <summary>
/// Hp为0
/// </summary>
public class FSMConditionHpIsZero : FSMConditionBase
{
    public FSMConditionHpIsZero(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // This reads IsDeath; six of the nine default states map it to Death.
        return owner.IsDeath;
    }
}
