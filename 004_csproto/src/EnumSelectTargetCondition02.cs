	/// <summary>
	/// Zero means the condition is unset.
	/// </summary>
	public enum EnumSelectTargetCondition02
	{
		None = 0,
		IncludeSelf = 1,
		ExcludeSelf = 2,
	}
