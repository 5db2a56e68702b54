	/// <summary>
	/// Cover is zero, so a freshly created tile state starts covered.
	/// </summary>
	public enum ElementState
	{
		Cover = 0,
		Visited = 1,
		Mark = 2,
		Triggered = 3,
	}
