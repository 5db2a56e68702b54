	/// <summary>
	/// None is distinct from False, so zero is not false here.
	/// </summary>
	public enum EnumSkillIsDirectivity
	{
		None = 0,
		True = 1,
		False = 2,
		// the names 005_part's combat code uses for these values
		Invalid = None,
		Directivity = True,
		NonDirectivity = False,
	}
