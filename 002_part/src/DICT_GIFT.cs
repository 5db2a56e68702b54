/*
 * On first access, loads GIFT through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_GIFT
{
	public static Dictionary<int, GIFT_DATA> Para;
	static DICT_GIFT()
	{
		Para = DataLoader.Load<GIFT>().Para;
	}
}
