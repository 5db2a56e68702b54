/*
 * On first access, the static constructor loads Z_LANGUAGE_CODE_ACTION_TYPE_NAME through
 * DataLoader and keeps its int-keyed Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_CODE_ACTION_TYPE_NAME
{
	public static Dictionary<int, Z_LANGUAGE_CODE_ACTION_TYPE_NAME_DATA> Para;
	static DICT_Z_LANGUAGE_CODE_ACTION_TYPE_NAME()
	{
		Para = DataLoader.Load<Z_LANGUAGE_CODE_ACTION_TYPE_NAME>().Para;
	}
}
