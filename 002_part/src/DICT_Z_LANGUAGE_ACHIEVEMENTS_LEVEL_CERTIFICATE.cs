/*
 * On first access, the static constructor loads Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE through
 * DataLoader once and keeps its int-keyed Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE
{
	public static Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE_DATA> Para;
	static DICT_Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE()
	{
		Para = DataLoader.Load<Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE>().Para;
	}
}
