/*
 * On first access, loads PAY through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_PAY
{
	public static Dictionary<int, PAY_DATA> Para;
	static DICT_PAY()
	{
		Para = DataLoader.Load<PAY>().Para;
	}
}
