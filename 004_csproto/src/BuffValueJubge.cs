	/// <summary>
	/// Spelling of the type name must match table references.
	/// </summary>
	public enum BuffValueJubge
	{
		None = 0,
		GreaterThan = 1,
		LessThan = 2,
		// the names 005_part's combat code uses for these values
		无 = None,
		大于等于 = GreaterThan,
		小于或等于 = LessThan,
	}
