	/// <summary>
	/// Numbering is read from tables; keep it stable.
	/// </summary>
	public enum EnumSelectTargetCondition01
	{
		None = 0,
		Self = 1,
		Friends = 2,
		Enemy = 3,
	}
