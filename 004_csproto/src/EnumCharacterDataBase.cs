	/// <summary>
	/// Names the base character stats, numbered 1 to 6; None is 0 and the default value.
	/// </summary>
	public enum EnumCharacterDataBase
	{
		None = 0,
		HpMax = 1,
		Attack = 2,
		Defence = 3,
		Luck = 4,
		Shield = 5,
		AttackSpeed = 6,
	}
