/*
 * Z_LANGUAGE_TEACHER_DESCRIPTION rows by int key, loaded by the static constructor before first
 * use.
 */
using TelmeDex;
using System.Collections.Generic;


public class DICT_Z_LANGUAGE_TEACHER_DESCRIPTION
{
	public static Dictionary<int, Z_LANGUAGE_TEACHER_DESCRIPTION_DATA> Para;
	static DICT_Z_LANGUAGE_TEACHER_DESCRIPTION()
	{
		Para = DataLoader.Load<Z_LANGUAGE_TEACHER_DESCRIPTION>().Para;
	}
}
