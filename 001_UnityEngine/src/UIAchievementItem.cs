using System.Collections;
using UnityEngine;

/// <summary>
/// One achievement in the list: its name, description, progress and points, and whether it is in
/// progress, completed or already received.
/// </summary>
public class UIAchievementItem : ScrollGridItem
{
    public DaldanexLabel m_name;
    public DaldanexLabel m_description;
    public DaldanexSlider m_progress;
    public DaldanexLabel m_point;
    public UISprite m_completed;
    public UISprite m_received;

    public override void FillData(IList datas, int index)
    {
        ACHIEVEMENTS_DATA data = (ACHIEVEMENTS_DATA)datas[index];
        ObjAchievement achievement = Singleton<GameSaver>.Instance.Recoder.FindAchievement(data.ID);

        m_name.Text = data.NAME;
        m_description.Text = data.DESCRIPTION;
        m_point.Text = data.REWARD_COUNT.ToString();
        m_progress.m_value = achievement.Rate;
        m_completed.gameObject.SetActive(achievement.State == (int)AchievementState.Finished);
        m_received.gameObject.SetActive(achievement.State == (int)AchievementState.Received);
    }
}
