	/// <summary>
	/// Values differ from CharacterDataType for the same stats; cast with care.
	/// </summary>
	public enum EnumCharacterChangeValue
	{
		None = 0,
		HpCur = 1,
		ShieldCur = 2,
		// the names 005_part's combat code uses for these values
		无 = None,
		当前生命 = HpCur,
		护盾 = ShieldCur,
	}
