/*
 * On first access, loads ACHIEVEMENTS_TYPE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_ACHIEVEMENTS_TYPE
{
	public static Dictionary<int, ACHIEVEMENTS_TYPE_DATA> Para;
	static DICT_ACHIEVEMENTS_TYPE()
	{
		Para = DataLoader.Load<ACHIEVEMENTS_TYPE>().Para;
	}
}
