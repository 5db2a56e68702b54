	/// <summary>
	/// Values are stored as integers in tables; keep them fixed.
	/// </summary>
	public enum BuffValueChangeType
	{
		None = 0,
		Add = 1,
		Sub = 2,
		// the names 005_part's combat code uses for these values
		无 = None,
		增强 = Add,
		减低 = Sub,
	}
