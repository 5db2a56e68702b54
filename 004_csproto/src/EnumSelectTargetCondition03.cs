	/// <summary>
	/// Member spelling is used by tables as it stands.
	/// </summary>
	public enum EnumSelectTargetCondition03
	{
		None = 0,
		Range = 1,
		Angle = 2,
		RangeAndAngel = 3,
	}
