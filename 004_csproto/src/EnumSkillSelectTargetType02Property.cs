	/// <summary>
	/// Target-selection property that picks by highest or lowest current HP, or none (0).
	/// </summary>
	public enum EnumSkillSelectTargetType02Property
	{
		None = 0,
		HpCurMax = 1,
		HpCurLeast = 2,
	}
