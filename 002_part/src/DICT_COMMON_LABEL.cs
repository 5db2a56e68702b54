/*
 * COMMON_LABEL rows by int key, read through DataLoader on first use.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_COMMON_LABEL
{
	public static Dictionary<int, COMMON_LABEL_DATA> Para;
	static DICT_COMMON_LABEL()
	{
		Para = DataLoader.Load<COMMON_LABEL>().Para;
	}
}
