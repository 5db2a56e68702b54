/*
 * On first access, loads SHOP through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_SHOP
{
	public static Dictionary<int, SHOP_DATA> Para;
	static DICT_SHOP()
	{
		Para = DataLoader.Load<SHOP>().Para;
	}
}
