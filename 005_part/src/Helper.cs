using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Helper
{
    /// <summary>
    /// 为空判空
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsStringNull(string str)
    {
        // True for null or "", but not for whitespace.
        return (str == null || str == "");
    }

    /// <summary>
    /// 数组为空判空
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tArr"></param>
    /// <returns></returns>
    public static bool IsArrayNull<T>(T[] tArr)
    {
        if (tArr == null || tArr.Length <= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// List为空判空
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static bool IsListNull(IList list)
    {
        // Treats null and empty the same, as Get and AddAttackEndAc expect.
        return (list == null || list.Count <= 0);
    }
}
