/*
 * On first access, loads DECORATIONS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_DECORATIONS
{
	public static Dictionary<int, DECORATIONS_DATA> Para;
	static DICT_DECORATIONS()
	{
		Para = DataLoader.Load<DECORATIONS>().Para;
	}
}
