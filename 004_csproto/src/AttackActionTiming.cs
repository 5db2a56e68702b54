	/// <summary>
	/// Integer values are what table cells hold; renumbering remaps existing rows.
	/// </summary>
	public enum AttackActionTiming
	{
		None = 0,
		AttackStart = 1,
		AttackEnd = 2,
		AttackEndWithValue = 3,
		Death = 4,
		Resurrection = 5,
	}
