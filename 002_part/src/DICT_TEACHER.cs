/*
 * On first access, loads TEACHER through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_TEACHER
{
	public static Dictionary<int, TEACHER_DATA> Para;
	static DICT_TEACHER()
	{
		Para = DataLoader.Load<TEACHER>().Para;
	}
}
