	/// <summary>
	/// HpPer sits between stats; existing numbers must not shift.
	/// </summary>
	public enum CharacterDataType
	{
		None = 0,
		HpCur = 1,
		HpMax = 2,
		HpPer = 3,
		Attack = 4,
		Defence = 5,
		Luck = 6,
		ShieldCur = 7,
		AttackSpeed = 8,
		// the names 005_part's combat code uses for these values
		无 = None,
		当前生命 = HpCur,
		最大生命 = HpMax,
		百分比生命 = HpPer,
		攻击力 = Attack,
		防御力 = Defence,
		幸运力 = Luck,
		护盾值 = ShieldCur,
		攻击速度 = AttackSpeed,
	}
