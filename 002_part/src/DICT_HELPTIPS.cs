/*
 * On first access, loads HELPTIPS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_HELPTIPS
{
	public static Dictionary<int, HELPTIPS_DATA> Para;
	static DICT_HELPTIPS()
	{
		Para = DataLoader.Load<HELPTIPS>().Para;
	}
}
