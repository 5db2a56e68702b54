	/// <summary>
	/// Single or multiple skill targets; SingleTarget is 0, so it is the default value.
	/// </summary>
	public enum EnumSkillTargetCountType
	{
		SingleTarget = 0,
		MutilTarget = 1,
	}
