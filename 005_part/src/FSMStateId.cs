/// <summary>
/// State identifiers: None at zero, then nine states from Idle to CharacterOver.
/// </summary>
public enum FSMStateId
{
	None,
	Idle,
	Pursue,
	Attack,
	Skill,
	FindAssitTarget,
	BeDamage,
	Death,
	Resurrecte,
	CharacterOver
}
