/*
 * On first access, the static constructor loads LEVELCUSTOM_RANK_TYPE and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_LEVELCUSTOM_RANK_TYPE
{
	public static Dictionary<int, LEVELCUSTOM_RANK_TYPE_DATA> Para;
	static DICT_LEVELCUSTOM_RANK_TYPE()
	{
		Para = DataLoader.Load<LEVELCUSTOM_RANK_TYPE>().Para;
	}
}
