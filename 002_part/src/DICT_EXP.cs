/*
 * On first access, loads EXP through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_EXP
{
	public static Dictionary<int, EXP_DATA> Para;
	static DICT_EXP()
	{
		Para = DataLoader.Load<EXP>().Para;
	}
}
