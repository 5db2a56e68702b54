	/// <summary>
	/// Zero means the condition is unset.
	/// </summary>
	public enum EnumSelectTargetCondition02
	{
		None = 0,
		IncludeSelf = 1,
		ExcludeSelf = 2,
		// the names 005_part's combat code uses; ByAllCharacter and Characther (AI searches) keep every candidate
		MustHaveSelf = IncludeSelf,
		NoSelf = ExcludeSelf,
		AttackAll = 3,
		ByAllCharacter = AttackAll,
		Characther = AttackAll,
		FromNearest = 4,
	}
