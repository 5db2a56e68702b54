	/// <summary>
	/// Zero means no target was set.
	/// </summary>
	public enum SkillNodeEventTarget
	{
		None = 0,
		Self = 1,
		Target = 2,
		// the names 005_part's combat code uses for these values
		Invalid = None,
		Launcher = Self,
	}
