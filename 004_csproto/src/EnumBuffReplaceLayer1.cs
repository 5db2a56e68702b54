	/// <summary>
	/// Sorts a buff's replace layer into buff or debuff, with None as 0.
	/// </summary>
	public enum EnumBuffReplaceLayer1
	{
		None = 0,
		Buff = 1,
		Debuff = 2,
	}
