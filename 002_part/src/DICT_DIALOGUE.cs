/*
 * On first access, loads DIALOGUE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_DIALOGUE
{
	public static Dictionary<int, DIALOGUE_DATA> Para;
	static DICT_DIALOGUE()
	{
		Para = DataLoader.Load<DIALOGUE>().Para;
	}
}
