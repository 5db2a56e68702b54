	/// <summary>
	/// The replace layer of a buff (BuffData.m_enumBuffLayer2, not serialized); beside EnumBuffReplaceLayer1. No code
	/// names a layer yet, so only the unset value stands.
	/// </summary>
	public enum EnumBuffReplaceLayer2
	{
		None = 0,
	}
