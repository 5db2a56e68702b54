	/// <summary>
	/// Which character is monitored, the owner or the target; None is 0.
	/// </summary>
	public enum MonitorCharacterType
	{
		None = 0,
		Owner = 1,
		Target = 2,
	}
