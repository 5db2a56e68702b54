	/// <summary>
	/// Member spelling is kept as tables name it.
	/// </summary>
	public enum EnumNextNodeDataFrom
	{
		None = 0,
		Inheirt = 1,
		UseSkillDefault = 2,
		// the names 005_part's combat code uses; Last and Event hand on the node's own values, as Parent
		Parent = Inheirt,
		Last = Inheirt,
		Event = Inheirt,
		SkillInitialValue = UseSkillDefault,
		Child = 3,
	}
