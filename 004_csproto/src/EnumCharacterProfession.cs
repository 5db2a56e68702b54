	/// <summary>
	/// Table rows store these numbers; append new classes only.
	/// </summary>
	public enum EnumCharacterProfession
	{
		None = 0,
		Warrior = 1,
		Archer = 2,
		Caster = 3,
		Assister = 4,
	}
