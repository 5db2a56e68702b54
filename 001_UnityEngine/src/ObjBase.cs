using UnityEngine;

#region 游戏对象接口
// Serializable like the records made from it, which the town's save (BinaryFormatter) writes with ObjPlayer
[System.Serializable]
public class ObjBase
{
    /// <summary>
    /// Shared static identifier. Any code can reassign it because it is not readonly.
    /// </summary>
    public static string g_identifier = "Recode_CodeGame";
    public uint m_uuid;
}
#endregion
