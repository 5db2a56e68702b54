	/// <summary>
	/// Zero means no source was set in the table.
	/// </summary>
	public enum EnumBuffDataSource
	{
		None = 0,
		Defined = 1,
		Exchange = 2,
	}
