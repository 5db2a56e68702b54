	/// <summary>
	/// Cover is zero, so a freshly created tile state starts covered.
	/// </summary>
	public enum ElementState
	{
		Cover = 0,
		Visited = 1,
		Mark = 2,
		Triggered = 3,
		// mines: a blank cell (off the board's shape); Normal and Init are the board's names for Cover
		Empty = 4,
		Normal = Cover,
		Init = Cover,
	}
