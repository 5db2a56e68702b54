/*
 * Serializable base that carries a shared static identifier string and a per-instance uuid.
 */
using UnityEngine;

#region 游戏对象接口
[System.Serializable]
public class ObjBase
{
    public static string g_identifier = "Recode_CodeGame";
    public uint m_uuid;
}
#endregion
