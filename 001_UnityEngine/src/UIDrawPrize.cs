/*
 * Lucky-draw popup that spins a highlight around a ring of reward slots and stops on a reward
 * chosen beforehand. A click on start draws at once when no cooldown remains; otherwise it raises
 * an ad event, and the ad-finished event also starts a draw. LuckyDraw records the draw, picks the
 * reward and counts how many highlight steps reach it after m_setTurnNum full laps. Update then
 * steps the highlight, waits m_delayTimeToShowReward and calls CompleteDraw to grant the item.
 * Update also counts down the cooldown text and refreshes the button state when the countdown hits
 * zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIDrawPrize : PopoutBase
{
    public DaldanexButton m_startBtn;
    public DaldanexLabel m_drawNumTx;
    public Text m_remainTimeTx;

    public GameObject m_watchAdTips;
    public GameObject m_canDrawTips;
    [Tooltip("开始抽奖后第一次亮灯的时间")]
    public float m_firstLightTime;
    [Tooltip("亮灯时间减少速率")]
    public float m_detlaReduceTime;
    [Tooltip("亮灯时间增加速率")]
    public float m_detlaAddTime;
    [Tooltip("总共需要转的圈数")]
    public int m_setTurnNum;
    [Tooltip("延迟多少秒弹出奖励窗口")]
    public float m_delayTimeToShowReward;
    [Tooltip("最短亮灯时间")]
    public float m_minLightTime;

    public List<UIRewardItem> m_awardItems = new List<UIRewardItem>();
    /// <summary>
    /// Seconds the current slot stays lit before the highlight moves on; zero means no step has
    /// been timed yet, which SetLightTime uses to pick m_firstLightTime.
    /// </summary>
    private float m_needLightTime;

    private int m_selectIndex;
    private int m_lastAwardIndex = -1;
    /// <summary>
    /// Slot of the drawn reward, -1 before any draw; Reset clamps it to 0, so each spin starts from
    /// where the previous one stopped.
    /// </summary>
    private int m_getAwardIndex = -1;
    private int m_totalLightCount;
    private float m_lightingTime;
    private float m_waitShowRewardTime;

    private bool m_isDrawing;
    private int m_remainDrawNum;

    List<LUCKY_DRAW_DATA> m_rewardsList;

    private LUCKY_DRAW_DATA m_rewardData;

    //倒计时
    ObjLuckyDraw m_luckyDrawObj;
    float m_remainTimeToNextLuckyDraw;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] {
            new SysEventData(EEventType.LuckyDrawAdFinished,OnLuckyDrawAdFinished)
        };
    }

    private bool OnLuckyDrawAdFinished(IEvent evt)
    {
        LuckyDraw();
        return false;
    }

    protected override void OnAwaked()
    {
        m_rewardsList = new List<LUCKY_DRAW_DATA>();
        // Copies every reward from the table, then trims the list to the number of slots. Example:
        // 10 entries and 8 slots remove indices 8 and 9, keeping FillDatas and the highlight
        // indices inside m_awardItems.
        foreach (var item in DICT_LUCKY_DRAW.Para.Values)
        {
            m_rewardsList.Add(item);
        }
        int i = m_awardItems.Count;
        while (i < m_rewardsList.Count)
        {
            m_rewardsList.RemoveAt(i);
        }
        FillDatas(m_rewardsList);
    }

    protected override void OnStarted()
    {
        m_closeBtn.onClick.AddListener(OnClick_Close);
        EventDelegate.Add(m_startBtn.m_button.onClick, OnClick_BeginToDraw);
    }

    private void OnClick_Close()
    {
        if (m_isDrawing)
        {
            return;
        }
        Hide();
    }

    void Update()
    {
        if (m_isDrawing)
        {
            // While steps remain, the highlight advances once per expired light time, and each
            // step re-times the next one.
            if (m_totalLightCount > 0)
            {
                if (m_lightingTime > m_needLightTime)
                {
                    HideAward(m_selectIndex);
                    m_selectIndex = GetNextIndex();
                    ShowAward(m_selectIndex);
                    m_totalLightCount--;
                    SetLightTime();
                }
                else
                {
                    m_lightingTime += Time.deltaTime;
                }
            }
            else
            {
                // After the last step, the final slot's light time runs out first, then the reward
                // delay counts down before the result is shown.
                if (m_lightingTime > m_needLightTime)
                {
                    if (m_waitShowRewardTime <= 0)
                    {
                        CompleteDraw();
                    }
                    else
                    {
                        m_waitShowRewardTime -= Time.deltaTime;
                    }
                }
                else
                {
                    m_lightingTime += Time.deltaTime;
                }
            }

        }

        if(m_remainTimeToNextLuckyDraw > 0)
        {
            m_remainTimeToNextLuckyDraw -= Time.deltaTime;
            m_remainTimeToNextLuckyDraw = Mathf.Max(m_remainTimeToNextLuckyDraw,0);
            SetRemainTimeText();
            if (m_remainTimeToNextLuckyDraw <= 0)
            {
                UpdateButtonState();
            }
        }
    }

    void SetRemainTimeText()
    {
        TT2Helper.SetGameObjectActive(m_remainTimeTx.gameObject,m_remainTimeToNextLuckyDraw > 0);
        // Shows minutes and seconds with the whole seconds rounded up by one: 89.4 s becomes 90
        // and reads 1:30.
        TT2Helper.SetText(m_remainTimeTx, "{0}:{1}", ((int)m_remainTimeToNextLuckyDraw + 1) / 60, ((int)m_remainTimeToNextLuckyDraw + 1) % 60);
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        // Reset on show re-highlights the slot the last draw stopped on.
        Reset();

        m_luckyDrawObj = Singleton<GameSaver>.Instance.Recoder.m_luckyDraw;

        UpdateButtonState();
    }

    protected override void OnHided(IEvent evt)
    {
        // Setting -1 first makes Reset hide every highlight; Reset then clamps it back to 0.
        m_getAwardIndex = -1;
        Reset();
        base.OnHided(evt);
    }

    /// <summary>
    /// Pulls the cooldown and remaining draw count from the saved lucky-draw object. The watch-ad
    /// tip shows while a cooldown remains, and the can-draw tip shows otherwise.
    /// </summary>
    private void UpdateButtonState()
    {
        m_luckyDrawObj.UpdateRemainTimeToGetNewLuckyDraw();

        m_remainTimeToNextLuckyDraw = m_luckyDrawObj.m_remainOnlineTime;

        m_remainDrawNum = m_luckyDrawObj.GetRemainLuckyDrawCount();

        TT2Helper.SetGameObjectActive(m_watchAdTips,m_remainTimeToNextLuckyDraw >0);
        TT2Helper.SetGameObjectActive(m_canDrawTips, m_remainTimeToNextLuckyDraw <= 0);
        SetRemainDrawNumberText();
        SetRemainTimeText();
    }




    /// <summary>
    /// Indexes m_awardItems by reward position, so it needs at least as many slots as rewards,
    /// which the trimming in OnAwaked ensures.
    /// </summary>
    public void FillDatas(List<LUCKY_DRAW_DATA> rewardDatas)
    {
        for (int i = 0; i < rewardDatas.Count; i++)
        {
            m_awardItems[i].SetRewardItem(rewardDatas[i]);
        }
    }

    public void OnClick_BeginToDraw()
    {
        if (m_isDrawing == false)
        {
            if (m_remainDrawNum > 0)
            {
                // Checks the saved object's cooldown rather than the local countdown copy.
                if(m_luckyDrawObj.m_remainOnlineTime <= 0)
                {
                    LuckyDraw();
                }
                else
                {
                    ShowAdTips();
                }
            }
            else
            {
                TT2Helper.ShowTips("抽奖次数已经用完！！！");
            }
        }
    }

    private void ShowAdTips()
    {
        GameSystem.EventMgr.TriggerEvent(new ShowLuckyDrawADInterface_HandlerEventArgs());
    }


    private void LuckyDraw()
    {
        // Reset must come first so m_selectIndex holds the previous stop before the step count is
        // computed. The reward is recorded before UpdateButtonState, so the refreshed count and
        // cooldown follow the draw.
        Reset();
        GetLuckyDrawReward();
        UpdateButtonState();
        m_getAwardIndex = m_rewardsList.IndexOf(m_rewardData);
        // Full laps plus the forward distance to the prize. Example: 8 slots, 3 laps, last stop 6
        // and target 2 give 24 + 4 = 28 steps, and (6 + 28) % 8 = 2.
        m_totalLightCount = m_setTurnNum * m_awardItems.Count + GetOffsetByLastItem(m_selectIndex, m_getAwardIndex);
        SetLightTime();
        ShowAward(m_selectIndex);
        m_isDrawing = true;
        // The success event fires when the spin begins, not when the reward is shown.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LuckyDrawSucceed));
    }



    private void GetLuckyDrawReward()
    {
        m_luckyDrawObj.OnLuckyDraw();
        m_rewardData = Formula.GetLuckyDrawReward(m_rewardsList);
        m_luckyDrawObj.UpdateLuckyDrawRecord(m_rewardData.ID);

    }

    private void Reset()
    {


        // Only the slot at m_getAwardIndex stays lit; all others are cleared.
        for (int i = 0; i < m_awardItems.Count; i++)
        {
            if (m_getAwardIndex == i)
            {
                m_awardItems[i].ShowHighLight();
            }
            else
            {
                m_awardItems[i].HideHighLight();
            }
        }
        m_isDrawing = false;
        m_waitShowRewardTime = m_delayTimeToShowReward;

        // Clamping turns the -1 "no draw yet" value into slot 0 as the spin's starting point.
        m_getAwardIndex = Math.Max(0, m_getAwardIndex);
        m_lastAwardIndex = m_getAwardIndex;
        m_selectIndex = m_lastAwardIndex;
        m_totalLightCount = 0;
        m_needLightTime = 0;
        m_lightingTime = 0;
    }

    void SetRemainDrawNumberText()
    {
        // The total shown after the slash comes from the server constants table.
        m_drawNumTx.Text = string.Format("{0}/{1}", m_remainDrawNum, DICT_SERVER_CONSTANT.Para[11001].VALUE1);
    }

    private int GetNextIndex()
    {
        int nextIndex = m_selectIndex + 1;
        // Wraps back to the first reward after the last one.
        nextIndex %= m_rewardsList.Count;
        return nextIndex;
    }

    private void ShowAward(int index)
    {
        // Clamping keeps an out-of-range index from throwing; it lights the nearest end slot
        // instead.
        index = Mathf.Clamp(index, 0, m_awardItems.Count - 1);
        m_awardItems[index].ShowHighLight();
    }
    private void HideAward(int index)
    {
        if (index >= 0 && index < m_awardItems.Count)
            m_awardItems[index].HideHighLight();
    }

    /// <summary>
    /// 设置需要等待亮灯的时间
    /// </summary>
    private void SetLightTime()
    {
        // The first call uses m_firstLightTime. While a full lap or more remains, each step
        // shortens by m_detlaReduceTime down to m_minLightTime. In the last lap it lengthens by
        // m_detlaAddTime up to m_firstLightTime, so the spin speeds up and then slows onto the
        // prize. Each call restarts the lit timer.
        if (m_needLightTime == 0)
        {
            m_needLightTime = m_firstLightTime;
        }
        else
        {
            if (m_totalLightCount < m_awardItems.Count)
            {
                m_needLightTime += m_detlaAddTime;
                m_needLightTime = Mathf.Min(m_needLightTime, m_firstLightTime);
            }
            else
            {
                m_needLightTime -= m_detlaReduceTime;
                m_needLightTime = Mathf.Max(m_needLightTime, m_minLightTime);
            }
        }
        m_lightingTime = 0;
    }

    /// <summary>
    /// Re-lights the final slot, asks for the reward window, then adds the item and saves it to
    /// memory.
    /// </summary>
    private void CompleteDraw()
    {
        m_isDrawing = false;
        ShowAward(m_selectIndex);
        GameSystem.EventMgr.TriggerEvent(new ShowLuckyDrawRewardInterface_HandlerEventArgs(m_rewardData));
        ItemData item = new ItemData(m_rewardData.ITEM, m_rewardData.COUNT);
        Singleton<GameSaver>.Instance.AddItem(item);
        Singleton<GameSaver>.Instance.SaveToMemory();
    }

    /// <summary>
    /// 获取上一次停下的位置到目标位置的偏移
    /// </summary>
    /// <param name="lastIndex"></param>
    /// <param name="targetIndex"></param>
    /// <returns></returns>
    private int GetOffsetByLastItem(int lastIndex, int targetIndex)
    {
        // Forward distance around the ring from the last stop to the target. Equal indices give 0,
        // so the spin runs only the full laps.
        lastIndex = Math.Max(0, lastIndex);
        int temp = 0;
        if (lastIndex > targetIndex)
        {
            temp = m_awardItems.Count - (lastIndex - targetIndex);
        }
        else
        {
            temp = targetIndex - lastIndex;
        }
        return temp;
    }
}
