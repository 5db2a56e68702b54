	/// <summary>
	/// Zero leaves death state unfiltered.
	/// </summary>
	public enum EnumSelectTargetCondition06
	{
		None = 0,
		Death = 1,
		NoDeath = 2,
	}
