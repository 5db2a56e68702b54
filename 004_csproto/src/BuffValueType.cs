	/// <summary>
	/// Stored integer values; append new members, never renumber.
	/// </summary>
	public enum BuffValueType
	{
		None = 0,
		Absolute = 1,
		Relative = 2,
		// the names 005_part's combat code uses for these values
		绝对值 = Absolute,
		百分比 = Relative,
	}
