	/// <summary>
	/// Zero means the node has no trigger set.
	/// </summary>
	public enum SkillNodeTriggerType
	{
		None = 0,
		Time = 1,
		Event = 2,
		// the names 005_part's combat code uses for these values
		Invilid = None,
	}
