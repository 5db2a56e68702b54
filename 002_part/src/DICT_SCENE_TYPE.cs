/*
 * On first access, loads SCENE_TYPE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_SCENE_TYPE
{
	public static Dictionary<int, SCENE_TYPE_DATA> Para;
	static DICT_SCENE_TYPE()
	{
		Para = DataLoader.Load<SCENE_TYPE>().Para;
	}
}
