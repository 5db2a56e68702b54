/*
 * On first access, loads CODE_ACTION_TYPE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_CODE_ACTION_TYPE
{
	public static Dictionary<int, CODE_ACTION_TYPE_DATA> Para;
	static DICT_CODE_ACTION_TYPE()
	{
		Para = DataLoader.Load<CODE_ACTION_TYPE>().Para;
	}
}
