/*
 * On first access, loads CHAPTER through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_CHAPTER
{
	public static Dictionary<int, CHAPTER_DATA> Para;
	static DICT_CHAPTER()
	{
		Para = DataLoader.Load<CHAPTER>().Para;
	}
}
