/*
 * Exposes a static integer-keyed table of shop description data, loaded once on first class use.
 */
using System.Collections.Generic;

public class DICT_Z_LANGUAGE_SHOP_DESCRIPTION
{
	public static Dictionary<int, Z_LANGUAGE_SHOP_DESCRIPTION_DATA> Para;
  static DICT_Z_LANGUAGE_SHOP_DESCRIPTION()
	{
		Para = DataLoader.Load<Z_LANGUAGE_SHOP_DESCRIPTION>().Para;
	}
}
