/*
 * On first access, loads GAME_SYSTEM_INFO through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_GAME_SYSTEM_INFO
{
	public static Dictionary<int, GAME_SYSTEM_INFO_DATA> Para;
	static DICT_GAME_SYSTEM_INFO()
	{
		Para = DataLoader.Load<GAME_SYSTEM_INFO>().Para;
	}
}
