using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievement screen: one tab a type, the list of the chosen type, and the points bar. It
/// opens when the achievement system has loaded it, with every achievement's progress worked out
/// again.
/// </summary>
public class UIAchievement : UIBase
{
    public DaldanexTabSimple m_achievementTab;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)GameEventID.DISPLAY_ACHIEVEMENT, Show),
        };
    }

    protected override void OnShowed(IEvent evt)
    {
        foreach (ObjAchievement achievement in Singleton<GameSaver>.Instance.Recoder.Achievements)
        {
            achievement.UpdateAchievementProgress();
        }

        List<ACHIEVEMENTS_TYPE_DATA> types = new List<ACHIEVEMENTS_TYPE_DATA>(DICT_ACHIEVEMENTS_TYPE.Para.Values);
        m_achievementTab.SetTabs<TabAchievementButton>(types);

        UIAchievementContent content = m_achievementTab.m_content.GetComponent<UIAchievementContent>();
        content.TypeAchievement();
        m_achievementTab.onSwitch = content.ChangeType;
        m_achievementTab.Index = 0;
    }
}
