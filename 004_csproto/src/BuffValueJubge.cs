	/// <summary>
	/// Spelling of the type name must match table references.
	/// </summary>
	public enum BuffValueJubge
	{
		None = 0,
		GreaterThan = 1,
		LessThan = 2,
	}
