	/// <summary>
	/// Only one rule besides None; append new ones.
	/// </summary>
	public enum EnumSelectTargetCondition04
	{
		None = 0,
		HpCurLeast = 1,
	}
