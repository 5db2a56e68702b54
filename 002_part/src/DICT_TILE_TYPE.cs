/*
 * On first access, loads TILE_TYPE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_TILE_TYPE
{
	public static Dictionary<int, TILE_TYPE_DATA> Para;
	static DICT_TILE_TYPE()
	{
		Para = DataLoader.Load<TILE_TYPE>().Para;
	}
}
