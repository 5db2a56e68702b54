/*
 * Z_LANGUAGE_PETS_DESCRIPTION rows by int key, filled once through DataLoader before the class is
 * used.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_PETS_DESCRIPTION
{
	public static Dictionary<int, Z_LANGUAGE_PETS_DESCRIPTION_DATA> Para;
	static DICT_Z_LANGUAGE_PETS_DESCRIPTION()
	{
		Para = DataLoader.Load<Z_LANGUAGE_PETS_DESCRIPTION>().Para;
	}
}
