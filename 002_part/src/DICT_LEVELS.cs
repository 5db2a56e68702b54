/*
 * On first access, loads LEVELS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_LEVELS
{
	public static Dictionary<int, LEVELS_DATA> Para;
	static DICT_LEVELS()
	{
		Para = DataLoader.Load<LEVELS>().Para;
	}
}
