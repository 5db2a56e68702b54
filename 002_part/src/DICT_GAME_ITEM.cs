/*
 * GAME_ITEM rows by int key; the static constructor loads them once.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_GAME_ITEM
{
	public static Dictionary<int, GAME_ITEM_DATA> Para;
	static DICT_GAME_ITEM()
	{
		Para = DataLoader.Load<GAME_ITEM>().Para;
	}
}
