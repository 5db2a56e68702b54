/*
 * Holds one action row. The owner's m_dataList and the row view share the same instance, so the
 * owner's changes appear when the row refreshes.
 */
using UnityEngine;

public class UILevelCustomActionCountItemData
{
    public UILevelCustomActionCount m_UILevelCustomActionCount;
    public int m_key;
    public CODE_ACTIONS_DATA m_data;
    public int m_count;
    /// <summary>
    /// Only rows with this set are returned by GetActionCounts.
    /// </summary>
    public bool m_use;

    public UILevelCustomActionCountItemData(
        UILevelCustomActionCount UILevelCustomActionCount,
        bool use,
        int key,
        CODE_ACTIONS_DATA data,
        int count)
    {
        m_use = use;
        m_UILevelCustomActionCount = UILevelCustomActionCount;
        m_key = key;
        m_data = data;
        m_count = count;
    }
}
