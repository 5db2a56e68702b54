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
		// the names 005_part's combat code uses for these values
		攻击前 = AttackStart,
		攻击后 = AttackEnd,
		受到攻击 = AttackEndWithValue,
		死亡时 = Death,
		复活时 = Resurrection,
	}
