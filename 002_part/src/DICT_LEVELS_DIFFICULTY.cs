/*
 * LEVELS_DIFFICULTY rows by int key, loaded once before first use.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_LEVELS_DIFFICULTY
{
	public static Dictionary<int, LEVELS_DIFFICULTY_DATA> Para;
	static DICT_LEVELS_DIFFICULTY()
	{
		Para = DataLoader.Load<LEVELS_DIFFICULTY>().Para;
	}
}
