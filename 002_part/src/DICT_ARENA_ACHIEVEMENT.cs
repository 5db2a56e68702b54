/*
 * On first access, loads ARENA_ACHIEVEMENT through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_ARENA_ACHIEVEMENT
{
	public static Dictionary<int, ARENA_ACHIEVEMENT_DATA> Para;
	static DICT_ARENA_ACHIEVEMENT()
	{
		Para = DataLoader.Load<ARENA_ACHIEVEMENT>().Para;
	}
}
