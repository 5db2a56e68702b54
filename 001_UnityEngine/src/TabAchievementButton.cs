/*
 * Tab button for one achievement type on the achievement screen. FillData reads the type record
 * for its slot, shows the type's name and refreshes a red dot. The dot is lit when any achievement
 * of that type is in the Finished state. It is refreshed again whenever an achievement-state
 * update response arrives, through a listener added in Awake and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TabAchievementButton : DaldanexTabItem
{
    public DaldanexLabel m_btnLabel;
    public UIRedDot m_redDot;

    private ACHIEVEMENTS_TYPE_DATA m_typeData;

    void Awake()
    {
        SystemAddEvents();
    }

    void OnDestroy()
    {
        SystemDetachEvents();
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateAchievementState)), UpdateRedDotState);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateAchievementState)), UpdateRedDotState);
    }

    public override void FillData(IList data, int index)
    {
        m_typeData = (ACHIEVEMENTS_TYPE_DATA)data[index];
        m_btnLabel.Text = m_typeData.NAME;

        UpdateRedDotState();
    }

    /// <summary>
    /// Scans every achievement definition and checks saved state only for those of this tab's type.
    /// It stops at the first Finished one, showing the dot and returning true. Otherwise it hides
    /// the dot and returns false. evt is optional so FillData can call this directly.
    /// </summary>
    bool UpdateRedDotState(IEvent evt = null)
    {
        foreach (var data in DICT_ACHIEVEMENTS.Para.Values)
        {
            if (data.TYPE == m_typeData.ID)
            {
                var achievementInfo = Singleton<GameSaver>.Instance.Recoder.FindAchievement(data.ID);
                if (achievementInfo.State == (int)AchievementState.Finished)
                {
                    m_redDot.ShowRedDot();
                    return true;
                }
            }
        }

        m_redDot.HideRedDot();
        return false;
    }
}
