	/// <summary>
	/// Stored integer values; append new members, never renumber.
	/// </summary>
	public enum BuffValueType
	{
		None = 0,
		Absolute = 1,
		Relative = 2,
	}
