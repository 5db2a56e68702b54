	/// <summary>
	/// Zero is the default for an empty cell.
	/// </summary>
	public enum EnumBuffTargetFrom
	{
		None = 0,
		FromCharacter = 1,
		SelfSelection = 2,
		// the names 005_part's combat code uses for these values
		FromPrevBuff = FromCharacter,
		NewSelectTarget = SelfSelection,
		CreaterItSelf = 3,
	}
