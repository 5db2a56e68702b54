	/// <summary>
	/// Tells where a character value comes from: the owner, the target, or a given value; None is
	/// 0.
	/// </summary>
	public enum CharacterDataSource
	{
		None = 0,
		Owner = 1,
		Target = 2,
		Value = 3,
	}
