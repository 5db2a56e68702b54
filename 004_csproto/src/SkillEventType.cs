	/// <summary>
	/// Stored integers; append new event kinds only.
	/// </summary>
	public enum SkillEventType
	{
		None = 0,
		CreateEffect = 1,
		PlayAnimation = 2,
		CreateCreation = 3,
		CreateBuff = 4,
		// the names 005_part's combat code uses for these values
		Invilid = None,
	}
