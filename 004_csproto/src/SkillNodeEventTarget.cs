	/// <summary>
	/// Zero means no target was set.
	/// </summary>
	public enum SkillNodeEventTarget
	{
		None = 0,
		Self = 1,
		Target = 2,
	}
