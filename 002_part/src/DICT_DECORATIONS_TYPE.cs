/*
 * On first access, loads DECORATIONS_TYPE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_DECORATIONS_TYPE
{
	public static Dictionary<int, DECORATIONS_TYPE_DATA> Para;
	static DICT_DECORATIONS_TYPE()
	{
		Para = DataLoader.Load<DECORATIONS_TYPE>().Para;
	}
}
