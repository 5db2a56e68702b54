	/// <summary>
	/// Member spelling is kept as tables name it.
	/// </summary>
	public enum EnumNextNodeDataFrom
	{
		None = 0,
		Inheirt = 1,
		UseSkillDefault = 2,
	}
