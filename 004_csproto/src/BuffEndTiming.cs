	/// <summary>
	/// Zero is the default for an empty table cell.
	/// </summary>
	public enum BuffEndTiming
	{
		None = 0,
		TimeEnd = 1,
		ActionEnd = 2,
	}
