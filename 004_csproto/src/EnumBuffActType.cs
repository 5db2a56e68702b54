	/// <summary>
	/// Integer values come from tables; keep them stable.
	/// </summary>
	public enum EnumBuffActType
	{
		None = 0,
		Self = 1,
		Target = 2,
	}
