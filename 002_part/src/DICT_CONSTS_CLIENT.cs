/*
 * On first access, loads CONSTS_CLIENT through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_CONSTS_CLIENT
{
	public static Dictionary<int, CONSTS_CLIENT_DATA> Para;
	static DICT_CONSTS_CLIENT()
	{
		Para = DataLoader.Load<CONSTS_CLIENT>().Para;
	}
}
