/*
 * On first access, loads CERTIFICATE through DataLoader and keeps its Para map.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_CERTIFICATE
{
	public static Dictionary<int, CERTIFICATE_DATA> Para;
	static DICT_CERTIFICATE()
	{
		Para = DataLoader.Load<CERTIFICATE>().Para;
	}
}
