	/// <summary>
	/// Numbering differs from CharacterDataType, so the two are not interchangeable by casting.
	/// </summary>
	public enum CharacterExtraDataType
	{
		None = 0,
		HpMax = 1,
		Attack = 2,
		Defence = 3,
		Luck = 4,
		AttackSpeed = 5,
		Damage = 6,
		BeDamage = 7,
	}
