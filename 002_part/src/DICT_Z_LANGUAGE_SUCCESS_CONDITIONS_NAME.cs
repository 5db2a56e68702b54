/*
 * Z_LANGUAGE_SUCCESS_CONDITIONS_NAME rows by int key, loaded through DataLoader once, on first
 * access to the class.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_SUCCESS_CONDITIONS_NAME
{
	public static Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_NAME_DATA> Para;
	static DICT_Z_LANGUAGE_SUCCESS_CONDITIONS_NAME()
	{
		Para = DataLoader.Load<Z_LANGUAGE_SUCCESS_CONDITIONS_NAME>().Para;
	}
}
