	/// <summary>
	/// Zero is the default for an empty table cell.
	/// </summary>
	public enum BuffEndTiming
	{
		None = 0,
		TimeEnd = 1,
		ActionEnd = 2,
		// the names 005_part's combat code uses for these values
		不结束 = None,
		持续时间结束时 = TimeEnd,
		施法结束后 = ActionEnd,
	}
