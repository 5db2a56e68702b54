	/// <summary>
	/// Stored integer values; keep them fixed.
	/// </summary>
	public enum EnumSkillCreationTargetType
	{
		None = 0,
		Character = 1,
		Position = 2,
		Direction = 3,
		// the names 005_part's combat code uses for these values
		Invalid = None,
		Target = Character,
	}
