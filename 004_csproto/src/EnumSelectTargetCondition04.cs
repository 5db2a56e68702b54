	/// <summary>
	/// Only one rule besides None; append new ones.
	/// </summary>
	public enum EnumSelectTargetCondition04
	{
		None = 0,
		HpCurLeast = 1,
		// the names 005_part's combat code uses for these values
		HpMinSort = HpCurLeast,
		AllFit = 2,
		RandomOne = AllFit,
		Alive = AllFit,
	}
