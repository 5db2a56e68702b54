/*
 * Builds one row per entry of DICT_CODE_ACTIONS.Para and hands the rows to the scroll grid. A row
 * is marked in use, with its count, when the supplied action counts contain its key; otherwise it
 * starts unused with count 0. Each row calls back into ChangeCount or Use, which change the
 * matching shared data object and refresh that row. GetActionCounts then returns only the rows in
 * use. Init must run first, because the other methods search m_dataList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILevelCustomActionCount : MonoBehaviour
{
    public DaldanexScrollGrid m_actionCount;

    public List<UILevelCustomActionCountItemData> m_dataList = new List<UILevelCustomActionCountItemData>();

    public void Init(List<ActionCount> actionCount)
    {
        m_dataList.Clear();

        foreach (var item in DICT_CODE_ACTIONS.Para)
        {
            // The action type is cast to int and compared with the dictionary key.
            var data = actionCount.Find(x => (int)x.ActionType == item.Key);
            int count = 0;

            if (data != null)
            {
                count = data.Count;
            }

            var info = new UILevelCustomActionCountItemData(this, data != null, item.Key, item.Value, count);
            m_dataList.Add(info);
        }

        m_actionCount.CreateChildren<UILevelCustomActionCountItem>(m_dataList);
    }

    public void ChangeCount(int type, int count, UILevelCustomActionCountItem item)
    {
        // Clamping stops the reduce button from going below zero, so a request for 0 - 1 is stored
        // as 0.
        count = Mathf.Clamp(count, 0, int.MaxValue);
        var data = m_dataList.Find(x => x.m_key == type);
        data.m_count = count;
        item.UpdateData(data);
    }

    public void Use(int type, UILevelCustomActionCountItem item)
    {
        var data = m_dataList.Find(x => x.m_key == type);
        // Each click flips the flag, and only flagged rows reach GetActionCounts.
        data.m_use = !data.m_use;
        item.UpdateData(data);
    }

    public List<ActionCount> GetActionCounts()
    {
        var list = new List<ActionCount>();

        foreach (var item in m_dataList)
        {
            if (item.m_use)
            {
                list.Add(new ActionCount(item.m_key, item.m_count));
            }
        }

        return list;
    }
}
