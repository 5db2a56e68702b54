/*
 * On first access, loads ACHIEVEMENTS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_ACHIEVEMENTS
{
	public static Dictionary<int, ACHIEVEMENTS_DATA> Para;
	static DICT_ACHIEVEMENTS()
	{
		Para = DataLoader.Load<ACHIEVEMENTS>().Para;
	}
}
