	/// <summary>
	/// Values differ from CharacterDataType for the same stats; cast with care.
	/// </summary>
	public enum EnumCharacterChangeValue
	{
		None = 0,
		HpCur = 1,
		ShieldCur = 2,
	}
