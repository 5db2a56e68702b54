/*
 * On first access, loads ITEMS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_ITEMS
{
	public static Dictionary<int, ITEMS_DATA> Para;
	static DICT_ITEMS()
	{
		Para = DataLoader.Load<ITEMS>().Para;
	}
}
