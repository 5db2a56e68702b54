	/// <summary>
	/// Stored integer values; keep them fixed.
	/// </summary>
	public enum EnumSkillCreationTargetType
	{
		None = 0,
		Character = 1,
		Position = 2,
		Direction = 3,
	}
