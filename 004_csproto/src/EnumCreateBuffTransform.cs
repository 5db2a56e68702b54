	/// <summary>
	/// Zero means no placement set.
	/// </summary>
	public enum EnumCreateBuffTransform
	{
		None = 0,
		InCharacter = 1,
		InPosition = 2,
		// the names 005_part's combat code uses for these values
		在目标身上 = InCharacter,
		AddToTargetList = InCharacter,
		效果节点 = InPosition,
		CreateGameObject = InPosition,
		不跟随角色 = 3,
	}
