	/// <summary>
	/// Zero is the default for an empty cell.
	/// </summary>
	public enum EnumBuffTargetFrom
	{
		None = 0,
		FromCharacter = 1,
		SelfSelection = 2,
	}
