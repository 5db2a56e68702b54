	/// <summary>
	/// Zero leaves death state unfiltered.
	/// </summary>
	public enum EnumSelectTargetCondition06
	{
		None = 0,
		Death = 1,
		NoDeath = 2,
		// the names 005_part's combat code uses; OverlapDoNotCount and Enemy (AI searches) keep the living, Default and Random all
		Default = None,
		OnlyDie = Death,
		NoDie = NoDeath,
		OverlapDoNotCount = NoDeath,
		Enemy = NoDeath,
		Random = None,
	}
