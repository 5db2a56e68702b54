/*
 * HEAD_ICONS rows by int key, filled by DataLoader before first access.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_HEAD_ICONS
{
	public static Dictionary<int, HEAD_ICONS_DATA> Para;
	static DICT_HEAD_ICONS()
	{
		Para = DataLoader.Load<HEAD_ICONS>().Para;
	}
}
