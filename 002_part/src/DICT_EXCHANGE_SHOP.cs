/*
 * On first access, loads EXCHANGE_SHOP through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_EXCHANGE_SHOP
{
	public static Dictionary<int, EXCHANGE_SHOP_DATA> Para;
	static DICT_EXCHANGE_SHOP()
	{
		Para = DataLoader.Load<EXCHANGE_SHOP>().Para;
	}
}
