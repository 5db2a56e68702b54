	/// <summary>
	/// Lists the extra character stats, numbered 1 to 7, with None as 0. The Chinese-named and
	/// DataType-prefixed members are aliases with those same values, so they compare equal and
	/// serialize identically.
	/// </summary>
	public enum CharacterExtraDataType
	{
		None = 0,
		HpMax = 1,
		Attack = 2,
		Defence = 3,
		Luck = 4,
		AttackSpeed = 5,
		Damage = 6,
		BeDamage = 7,
		// the names 005_part's combat code uses for these values
		无 = None,
		最大生命 = HpMax,
		普攻 = Attack,
		防御力 = Defence,
		幸运力 = Luck,
		攻速 = AttackSpeed,
		伤害 = Damage,
		受伤 = BeDamage,
		DataTypeNull = None,
		DataTypeHpMax = HpMax,
		DataTypeAttack = Attack,
		DataTypeDefence = Defence,
		DataTypeLuck = Luck,
		DataTypeAttackSpeed = AttackSpeed,
		DataTypeDamage = Damage,
		DataTypeBeDamage = BeDamage,
	}
