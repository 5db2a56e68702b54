/*
 * Z_LANGUAGE_SHOP_TYPE_NAME rows by int key; Para is filled once by the static constructor.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_SHOP_TYPE_NAME
{
	public static Dictionary<int, Z_LANGUAGE_SHOP_TYPE_NAME_DATA> Para;
	static DICT_Z_LANGUAGE_SHOP_TYPE_NAME()
	{
		Para = DataLoader.Load<Z_LANGUAGE_SHOP_TYPE_NAME>().Para;
	}
}
