/*
 * Panel for the achievement level bar: current and next level names, progress text, slider and the
 * claim button. Progress is the sum of AchievementPoint over all saved achievements, minus the EXP
 * of every level up to the current one. The panel refreshes when shown and when an
 * achievement-state update arrives. It also refreshes after the server answers a level-up claim;
 * before that refresh it stores the new level and, on success, applies the rewards to the bag.
 */
using UnityEngine;

public class UIAchievementPoint : UIBase
{

    public DaldanexLabel m_curLevelName;
    public DaldanexLabel m_nextLevelName;
    public DaldanexSlider m_slider;
    public DaldanexLabel m_process;
    public UIAchievementPointRewardBtn m_receiveBtn;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateAchievementLevel)), OnRespReceiveAchievementPointReward),
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateAchievementState)), OnUpdateAchievementPoint),
        };
    }

    protected override void OnAwaked()
    {
    }

    protected override void OnStarted()
    {
        Show();
    }

    bool OnRespReceiveAchievementPointReward(IEvent evt)
    {
        CSMsgResponse msgResponse = (CSMsgResponse)evt.GetParam1();
        var msgBody = msgResponse.Body;
        var resMsg = msgBody.UpdateAchievementLevel;
        if (resMsg != null)
        {
            // The level from the response is stored before the result is checked, so it is also
            // stored when the claim fails.
            Singleton<GameSaver>.Instance.Recoder.AchievementLevel = (int)resMsg.achievementLevel;
            if (resMsg.result == csproto.Result.RESULT_SUCCEED)
            {
                // The refresh event carries the new level and the reward list. Each reward's count
                // is then written to the bag, and player-info listeners are notified.
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.REFRESH_ACHIEVEMENT_POINT_REWARD, (int)resMsg.achievementLevel, resMsg.rewards));
                foreach (var updateItem in resMsg.rewards)
                {
                    Singleton<GameSaver>.Instance.Recoder.Bag.UpdateItem((int)updateItem.id, (int)updateItem.count);
                }
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.SYSMESSAGE_PLAYERINFOCHANGED));
            }
            else
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.COMMON_MESSAGE_PROMPT, "领取奖励失败"));
            }
        }
        // Every path reaches this call, so the bar redraws after any level response, even one
        // without a body.
        UpdateAchievementPoint();
        return false;
    }

    bool OnUpdateAchievementPoint(IEvent evt)
    {
        UpdateAchievementPoint();
        return false;
    }

    protected override void OnShowed(IEvent evt)
    {
        UpdateAchievementPoint();
    }

    public void UpdateAchievementPoint()
    {
        int curLevel = Singleton<GameSaver>.Instance.Recoder.AchievementLevel;
        int curPoint = 0;
        foreach (var achievement in Singleton<GameSaver>.Instance.Recoder.Achievements)
        {
            curPoint += achievement.AchievementPoint;
        }
        ACHIEVEMENTS_LEVEL_DATA curData = null;
        // The break relies on levels coming in ascending ID order. Example: at level 2 with levels
        // 1 to 3 costing 0, 100 and 200 EXP and 150 points, the loop subtracts 0 and 100, leaving
        // 50 toward level 3.
        foreach (var data in DICT_ACHIEVEMENTS_LEVEL.Para.Values)
        {
            if (curLevel < data.ID)
                break;
            curPoint -= data.EXP;
        }

        int total = 0;

        // The bar normally measures against the next level's EXP. If that level's EXP is zero, the
        // current level's record is used instead. If no next level exists, TryGetValue leaves
        // curData null.
        if (DICT_ACHIEVEMENTS_LEVEL.Para.TryGetValue(curLevel + 1, out curData) && curData.EXP == 0)
            DICT_ACHIEVEMENTS_LEVEL.Para.TryGetValue(curLevel, out curData);

        if (curData != null)
        {
            m_curLevelName.Text = curData.NAME;
            total = (int)curData.EXP;
        }
        // Example: 50 points toward a level needing 200 fails this test and gives slider 0.25 and
        // text 50/200. With curData null, total stays 0, the text reads 0/0 and the button is
        // disabled.
        if (curPoint >= total)
        {
            m_slider.m_value = 1f;
            m_process.Text = string.Format("{0}/{1}", total, total);
            m_receiveBtn.SetCanReceive(curData != null);
        }
        else
        {
            m_slider.m_value = (float)curPoint / (float)total;
            m_process.Text = string.Format("{0}/{1}", curPoint, total);
            m_receiveBtn.SetCanReceive(false);
        }

        ACHIEVEMENTS_LEVEL_DATA nextData = null;
        if (curData != null && DICT_ACHIEVEMENTS_LEVEL.Para.TryGetValue(curData.ID + 1, out nextData))
        {
            m_nextLevelName.Text = nextData.NAME;
            // This happens when the zero-EXP fallback picked the current level and a further level
            // exists. The claim button is then forced off even when the bar is full.
            if (curData.ID == curLevel)
            {
                m_receiveBtn.SetCanReceive(false);
            }
        }
    }
}
