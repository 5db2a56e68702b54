	/// <summary>
	/// Member spelling is used by tables as it stands.
	/// </summary>
	public enum EnumSelectTargetCondition03
	{
		None = 0,
		Range = 1,
		Angle = 2,
		RangeAndAngel = 3,
		// the names 005_part's combat code uses; RecentDistance and Nearest (AI searches) sort by distance
		RangeSort = Range,
		Nearest = Range,
		RecentDistance = Range,
		AngleSort = Angle,
		RangeAngleSort = RangeAndAngel,
		Normal = 4,
		TarAndEnemy = 5,
	}
