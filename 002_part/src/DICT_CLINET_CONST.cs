/*
 * CLINET_CONST table rows by int key, loaded on first use.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_CLINET_CONST
{
	public static Dictionary<int, CLINET_CONST_DATA> Para;
	static DICT_CLINET_CONST()
	{
		Para = DataLoader.Load<CLINET_CONST>().Para;
	}
}
