	/// <summary>
	/// Numbering is read from tables; keep it stable.
	/// </summary>
	public enum EnumSelectTargetCondition01
	{
		None = 0,
		Self = 1,
		Friends = 2,
		Enemy = 3,
		// the names 005_part's combat code uses; TouchToATeam, Hostile and TargetMonster (AI and skill searches) pick enemies
		SelectSelf = Self,
		FriendOnly = Friends,
		EnemyOnly = Enemy,
		Hostile = Enemy,
		TargetMonster = Enemy,
		TouchToATeam = Enemy,
		SelectAll = 4,
		ExcludeMyself = 5,
	}
