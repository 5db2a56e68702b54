	/// <summary>
	/// Only one rule besides None; append new ones.
	/// </summary>
	public enum EnumSelectTargetCondition04
	{
		None = 0,
		HpCurLeast = 1,
		// the names 005_part's combat code uses; RandomOne and Alive (AI searches) keep every candidate
		HpMinSort = HpCurLeast,
		AllFit = 2,
		RandomOne = AllFit,
		Alive = AllFit,
	}
