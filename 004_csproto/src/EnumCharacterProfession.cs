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
		// the names 005_part's combat code uses; Default and BattleGirl (the AI's enemy search) take any profession
		Default = None,
		BattleGirl = None,
		Soldier = Warrior,
		Arrow = Archer,
		Prince = 5,
		CavalryFar = 6,
		CavalryClose = 7,
	}
