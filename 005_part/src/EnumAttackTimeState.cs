/// <summary>
/// Seven attack timing values, with None listed first and therefore zero.
/// </summary>
public enum EnumAttackTimeState
{
	None,
	AttackPrepareStart,
	AttackPrepare,
	CloseAttackStart,
	Attacking,
	AttackEnd,
	AttackAfter
}
