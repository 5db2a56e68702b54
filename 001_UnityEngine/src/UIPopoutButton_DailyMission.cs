/*
 * Daily-mission version of the popout button that also reacts to mission updates and shows a
 * countdown. It adds an UpdateDailyMission listener through GetUIEventMap_. UpdateAnimation runs
 * on awake and on every update event. It reloads the mission, hides the button once the mission is
 * complete, and when completion is possible it plays the finish animation and sound and swaps the
 * finish objects. Update refreshes the countdown every frame and hides the button when the mission
 * expires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPopoutButton_DailyMission : UIPopoutButton
{
    public Animation m_completeMission;

    public List<GameObject> m_finishShowObjs = new List<GameObject>();
    public List<GameObject> m_finishHideObjs = new List<GameObject>();

    public Text m_remainTime;

    /// <summary>
    /// Refreshed only by UpdateAnimation and read by Update every frame.
    /// </summary>
    ObjDailyMissionData m_data;

    protected override void OnAwaked()
    {
        base.OnAwaked();
        UpdateAnimation();
    }

    void Update()
    {
        if (m_data != null && !m_data.m_isComplete)
        {
            int _remainTime = m_data.m_outOfDateTimeStamp - TimeHelper.GetTimeStamp();
            // At zero or below the whole button is deactivated instead of showing a time.
            if (_remainTime <= 0)
            {
                TT2Helper.SetGameObjectActive(gameObject, false);
            }
            else
            {
                TT2Helper.SetText(m_remainTime, TimeHelper.TimeToString(_remainTime));
            }
        }
        else
        {
            // With no mission, or a completed one, the countdown text is cleared.
            TT2Helper.SetText(m_remainTime, string.Empty);
        }
    }

    protected override List<SysEventData> GetUIEventMap_()
    {
        List<SysEventData> _res = base.GetUIEventMap_();
        _res.Add(new SysEventData(EEventType.UpdateDailyMission, UpdateDailyMission));
        return _res;
    }

    bool UpdateDailyMission(IEvent evt)
    {
        UpdateAnimation();
        return true;
    }

    void UpdateAnimation()
    {
        m_data = Singleton<GameSaver>.Instance.Recoder.m_dailyMission.m_mission;

        // A null mission leaves m_data null and the current visibility unchanged, and Update then
        // keeps the text empty.
        if (m_data == null)
        {
            Debugger.Log("[dev]每日任务为空");
            return;
        }
        if (m_data.m_isComplete)
        {
            Debugger.Log("[dev]每日任务已完成");
            TT2Helper.SetGameObjectActive(gameObject, false);
            return;
        }

        if (m_data != null && m_data.m_canComplete)
        {
            // The animation and sound replay on every update event while the mission can be
            // completed, not just the first time.
            TT2Helper.PlayAnim(m_completeMission);
            Debugger.Log("[dev]播放每日任务音效");

            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.DailyMissionComplete);

            m_finishShowObjs.ForEach((GameObject x) =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
            m_finishHideObjs.ForEach((GameObject x) =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
        }
        else
        {
            TT2Helper.StopAnim(m_completeMission);
            m_finishShowObjs.ForEach((GameObject x) =>
            {
                TT2Helper.SetGameObjectActive(x, false);
            });
            m_finishHideObjs.ForEach((GameObject x) =>
            {
                TT2Helper.SetGameObjectActive(x, true);
            });
        }
    }
}
