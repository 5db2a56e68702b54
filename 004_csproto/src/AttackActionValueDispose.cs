	/// <summary>
	/// Table cells store these integers, so values must stay stable.
	/// </summary>
	public enum AttackActionValueDispose
	{
		None = 0,
		ExchangeToHpCur = 1,
		ExchangeToShildCur = 2,
	}
