	/// <summary>
	/// HpPer sits between stats; existing numbers must not shift.
	/// </summary>
	public enum CharacterDataType
	{
		None = 0,
		HpCur = 1,
		HpMax = 2,
		HpPer = 3,
		Attack = 4,
		Defence = 5,
		Luck = 6,
		ShieldCur = 7,
		AttackSpeed = 8,
	}
