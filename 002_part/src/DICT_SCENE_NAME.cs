/*
 * On first access, loads SCENE_NAME through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_SCENE_NAME
{
	public static Dictionary<int, SCENE_NAME_DATA> Para;
	static DICT_SCENE_NAME()
	{
		Para = DataLoader.Load<SCENE_NAME>().Para;
	}
}
