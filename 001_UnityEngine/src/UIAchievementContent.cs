/*
 * Builds and shows the achievement list for the selected tab. TypeAchievement must run before
 * ChangeType: it groups every achievement definition under its type ID. ChangeType then clears the
 * scroll grid, orders the chosen type's achievements by saved state and recreates the list items
 * from that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAchievementContent : MonoBehaviour
{
    public DaldanexScrollGrid m_achievementScrollGrid;

    private Dictionary<int, List<ACHIEVEMENTS_DATA>> m_achievementDataDict;

    void Start()
    {
    }

    public void TypeAchievement()
    {
        // The dictionary is rebuilt on every call. A type that has no achievements still gets an
        // empty list, so ChangeType can look it up.
        m_achievementDataDict = new Dictionary<int, List<ACHIEVEMENTS_DATA>>();
        foreach (var typeData in DICT_ACHIEVEMENTS_TYPE.Para.Values)
        {
            List<ACHIEVEMENTS_DATA> datas = new List<ACHIEVEMENTS_DATA>();
            foreach (var achievementData in DICT_ACHIEVEMENTS.Para.Values)
            {
                if (achievementData.TYPE == typeData.ID)
                {
                    datas.Add(achievementData);
                }
            }
            m_achievementDataDict.Add(typeData.ID, datas);
        }
    }

    public void ChangeType(int index)
    {
        NGUITools.DestroyChildren(m_achievementScrollGrid.m_grid.transform);
        List<ACHIEVEMENTS_DATA> completed = new List<ACHIEVEMENTS_DATA>();
        List<ACHIEVEMENTS_DATA> inProgress = new List<ACHIEVEMENTS_DATA>();
        List<ACHIEVEMENTS_DATA> received = new List<ACHIEVEMENTS_DATA>();
        // The tab index is zero-based, while type IDs are read as starting at 1, so tab 0 reads
        // the list for type ID 1. An index with no matching type ID throws KeyNotFoundException
        // from the dictionary indexer.
        foreach (var data in m_achievementDataDict[index + 1])
        {
            var achievementInfo = Singleton<GameSaver>.Instance.Recoder.FindAchievement(data.ID);
            // Achievements whose saved state is none of these three values are left out of the
            // list.
            switch (achievementInfo.State)
            {
                case (int)AchievementState.NotFinish:
                    inProgress.Add(data);
                    break;
                case (int)AchievementState.Finished:
                    completed.Add(data);
                    break;
                case (int)AchievementState.Received:
                    received.Add(data);
                    break;
            }
        }

        // Display order is Finished first, then NotFinish, then Received. Within each group the
        // table order is kept.
        var orderData = new List<ACHIEVEMENTS_DATA>();
        orderData.AddRange(completed);
        orderData.AddRange(inProgress);
        orderData.AddRange(received);

        m_achievementScrollGrid.CreateChildren<UIAchievementItem>(orderData, null);
        // Reposition lays out the newly created children, then the scroll view is reset to its
        // starting position.
        m_achievementScrollGrid.m_grid.Reposition();
        m_achievementScrollGrid.m_scrollView.ResetPosition();
    }
}
