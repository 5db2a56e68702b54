/*
 * On first access, loads NPC through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_NPC
{
	public static Dictionary<int, NPC_DATA> Para;
	static DICT_NPC()
	{
		Para = DataLoader.Load<NPC>().Para;
	}
}
