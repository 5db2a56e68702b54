/*
 * On first access, loads BOOKS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_BOOKS
{
	public static Dictionary<int, BOOKS_DATA> Para;
	static DICT_BOOKS()
	{
		Para = DataLoader.Load<BOOKS>().Para;
	}
}
