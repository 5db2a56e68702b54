/*
 * On first access, loads PLAYER_NAME through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_PLAYER_NAME
{
	public static Dictionary<int, PLAYER_NAME_DATA> Para;
	static DICT_PLAYER_NAME()
	{
		Para = DataLoader.Load<PLAYER_NAME>().Para;
	}
}
