/*
 * On first access, loads ITEMS_TYPE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_ITEMS_TYPE
{
	public static Dictionary<int, ITEMS_TYPE_DATA> Para;
	static DICT_ITEMS_TYPE()
	{
		Para = DataLoader.Load<ITEMS_TYPE>().Para;
	}
}
