/// <summary>
/// Condition identifiers for the state machine: None at zero, then fourteen conditions such as
/// HpIsZero, LostTarget and PlayAnimationEnd.
/// </summary>
public enum FSMConditionId
{
	None,
	FindTargetWithoutTheRangeOfAttack,
	FindTargetWithInTheRangeOfAttack,
	BeDamage,
	TargetDeath,
	TargetWithoutTheRangeOfAttack,
	TargetWithInTheRangeOfAttack,
	AttackTimesEnough,
	HpIsZero,
	HpIsnotZero,
	CanResurrecte,
	CannotResurrecte,
	LostTarget,
	PlayAnimationEnd,
	NotFoundAssitTarget
}
