	/// <summary>
	/// Skill track kinds; None (0) is the only member and the default value.
	/// </summary>
	public enum EnumSkillTrack
	{
		None = 0,
	}
