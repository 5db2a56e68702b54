/*
 * SIGN_ACTIVITY rows by int key, loaded by DataLoader on first use.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_SIGN_ACTIVITY
{
	public static Dictionary<int, SIGN_ACTIVITY_DATA> Para;
	static DICT_SIGN_ACTIVITY()
	{
		Para = DataLoader.Load<SIGN_ACTIVITY>().Para;
	}
}
