/*
 * On first access, loads DIFFICULTY through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_DIFFICULTY
{
	public static Dictionary<int, DIFFICULTY_DATA> Para;
	static DICT_DIFFICULTY()
	{
		Para = DataLoader.Load<DIFFICULTY>().Para;
	}
}
