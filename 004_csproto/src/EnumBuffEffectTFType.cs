	/// <summary>
	/// Only one placement besides None exists; add new ones after it.
	/// </summary>
	public enum EnumBuffEffectTFType
	{
		None = 0,
		BottomCenter = 1,
		// the names 005_part's combat code uses for these values
		根节点 = None,
		脚底 = BottomCenter,
	}
