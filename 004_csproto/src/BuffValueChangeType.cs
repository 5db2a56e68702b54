	/// <summary>
	/// Values are stored as integers in tables; keep them fixed.
	/// </summary>
	public enum BuffValueChangeType
	{
		None = 0,
		Add = 1,
		Sub = 2,
	}
