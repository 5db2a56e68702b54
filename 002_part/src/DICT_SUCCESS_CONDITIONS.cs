/*
 * On first access, loads SUCCESS_CONDITIONS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_SUCCESS_CONDITIONS
{
	public static Dictionary<int, SUCCESS_CONDITIONS_DATA> Para;
	static DICT_SUCCESS_CONDITIONS()
	{
		Para = DataLoader.Load<SUCCESS_CONDITIONS>().Para;
	}
}
