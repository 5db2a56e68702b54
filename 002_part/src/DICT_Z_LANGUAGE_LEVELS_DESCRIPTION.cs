/*
 * Z_LANGUAGE_LEVELS_DESCRIPTION rows by int key, loaded once by the static constructor before
 * first use.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_LEVELS_DESCRIPTION
{
	public static Dictionary<int, Z_LANGUAGE_LEVELS_DESCRIPTION_DATA> Para;
	static DICT_Z_LANGUAGE_LEVELS_DESCRIPTION()
	{
		Para = DataLoader.Load<Z_LANGUAGE_LEVELS_DESCRIPTION>().Para;
	}
}
