	/// <summary>
	/// Zero means no placement set.
	/// </summary>
	public enum EnumCreateBuffTransform
	{
		None = 0,
		InCharacter = 1,
		InPosition = 2,
	}
