/*
 * On first access, loads PETS through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_PETS
{
	public static Dictionary<int, PETS_DATA> Para;
	static DICT_PETS()
	{
		Para = DataLoader.Load<PETS>().Para;
	}
}
