/*
 * On first access, loads CODE_ACTIONS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_CODE_ACTIONS
{
	public static Dictionary<int, CODE_ACTIONS_DATA> Para;
	static DICT_CODE_ACTIONS()
	{
		Para = DataLoader.Load<CODE_ACTIONS>().Para;
	}
}
