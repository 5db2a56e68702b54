/// <summary>
/// Hp不为0
/// </summary>
public class FSMConditionHpIsnotZero : FSMConditionBase
{
    public FSMConditionHpIsnotZero(FSMConditionId conditionId) : base(conditionId)
    {
    }

    public override bool UpdateConditionHandler(Character owner)
    {
        // The negation of IsDeath; only the default BeDamage state uses it, returning to Idle.
        return !owner.IsDeath;
    }
}
