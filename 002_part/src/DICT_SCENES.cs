/*
 * On first access, loads SCENES through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_SCENES
{
	public static Dictionary<int, SCENES_DATA> Para;
	static DICT_SCENES()
	{
		Para = DataLoader.Load<SCENES>().Para;
	}
}
