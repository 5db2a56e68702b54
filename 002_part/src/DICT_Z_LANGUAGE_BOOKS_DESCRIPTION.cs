/*
 * On first access, the static constructor loads Z_LANGUAGE_BOOKS_DESCRIPTION through DataLoader
 * and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_BOOKS_DESCRIPTION
{
	public static Dictionary<int, Z_LANGUAGE_BOOKS_DESCRIPTION_DATA> Para;
	static DICT_Z_LANGUAGE_BOOKS_DESCRIPTION()
	{
		Para = DataLoader.Load<Z_LANGUAGE_BOOKS_DESCRIPTION>().Para;
	}
}
