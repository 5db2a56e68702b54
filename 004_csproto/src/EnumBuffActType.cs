	/// <summary>
	/// Integer values come from tables; keep them stable.
	/// </summary>
	public enum EnumBuffActType
	{
		None = 0,
		Self = 1,
		Target = 2,
		// the names 005_part's combat code uses for these values
		Ser = Self,
	}
