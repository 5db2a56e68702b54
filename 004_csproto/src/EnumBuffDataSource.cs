	/// <summary>
	/// Zero means no source was set in the table.
	/// </summary>
	public enum EnumBuffDataSource
	{
		None = 0,
		Defined = 1,
		Exchange = 2,
		// the names 005_part's combat code uses for these values
		无 = None,
		自身 = Defined,
		目标 = Exchange,
	}
