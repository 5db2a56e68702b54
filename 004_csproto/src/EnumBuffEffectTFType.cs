	/// <summary>
	/// Only one placement besides None exists; add new ones after it.
	/// </summary>
	public enum EnumBuffEffectTFType
	{
		None = 0,
		BottomCenter = 1,
	}
