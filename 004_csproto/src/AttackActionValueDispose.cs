	/// <summary>
	/// Table cells store these integers, so values must stay stable.
	/// </summary>
	public enum AttackActionValueDispose
	{
		None = 0,
		ExchangeToHpCur = 1,
		ExchangeToShildCur = 2,
		// the names 005_part's combat code uses for these values
		无 = None,
		持续回血效果 = ExchangeToHpCur,
		持续护盾效果 = ExchangeToShildCur,
	}
