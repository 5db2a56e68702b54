/*
 * Level map screen that sets the chapter title, shows lock tips, and raises a queue of popup
 * events one at a time after the map opens. Three public setters each set a one-shot flag that the
 * next OnShowed consumes. OnShowed turns the set flags into queued events in the fixed order
 * reward, certificate, review, always appends a talk event, and raises the first. Each later
 * show-pop-frame event removes and raises the next event, so the popups appear in sequence.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TelmeDex;

public class UILevelMap : UIBase
{
    public DaldanexLabel m_titleLabel;
    public DaldanexTitleTips m_tips;
    private List<int> m_levelRewards;
    private Boolean m_showLevelReward = false;
    private Boolean m_showCertificate = false;
    private Boolean m_showReview = false;
    private int m_fullStarsChapter;
    /// <summary>
    /// Pending popup events, front first. It is null until the first show and is replaced with a
    /// new list on every show.
    /// </summary>
    private List<GameEvent> m_gameEvents = null;
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.LevelMap_Hide,Hide),
            new SysEventData(EEventType.LevelMap_Show,Show),
            new SysEventData(EEventType.LevelMap_LevelLocking,ShowNotFinishTips),
            new SysEventData(EEventType.LevelMap_ShowPopFrame, ShowPopFrame),
            new SysEventData(EEventType.Review_ShowRevivePanel, OnEventShowRevive), 
        };
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    private void UIEvents() { }

    private bool OnEventShowRevive(IEvent evt) {
        
        return false;
    }

    private bool ShowNotFinishTips(IEvent evt = null)
    {
        string notFinishTipsPre = "前面还有尚未通关的章节！请先完成前面的章节！";
        string tipsText = notFinishTipsPre;
        // The lock event carries the LEVELS_DATA row of the level that was clicked.
        LEVELS_DATA	levelData = evt.GetParam1() as LEVELS_DATA;
        //已拥有星星数
        ObjChapter curChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(Singleton<GameSaver>.Instance.Recoder.CurChapter);
        int NEED_STARS = DICT_LEVELS.Para[levelData.ID].NEED_STARS;
        bool unlockbyReq = true;
        //判断需要的star数
        if (levelData.REQUIRE != 0)
        {
            ObjLevel req_level = curChapter.FindLevel(levelData.REQUIRE);
            if (!req_level.Completed)
                unlockbyReq = false;
        }
        int hasStar = curChapter.ChapterHasStars();
        // The star tip replaces the default only when the requirement is met and stars are short.
        // For example, NEED_STARS 10 with 7 stars asks for 3 more. Otherwise the earlier-chapters
        // text is shown.
        if (NEED_STARS > hasStar)
        {
            if (unlockbyReq)
            {
                string preTips = "还差[ffa500] {0} 颗星星[-]才能打开这一关！";
                tipsText = string.Format(preTips, NEED_STARS - hasStar);
            }
        }
        m_tips.TipsText = tipsText;
        m_tips.Show();
        return false;
    } 
        

    protected override void OnShowed(IEvent evt = null)
    {
        // The show event's first parameter must be a boxed int chapter id.
        int chapterID = (int)evt.GetParam1();
        string curChapterTitle = DICT_CHAPTER.Para[chapterID].NAME;
        m_titleLabel.Text = curChapterTitle;

        m_gameEvents = new List<GameEvent>();
        if (m_showLevelReward)
        {
            // Each flag is cleared as it is queued, so its popup follows only one map opening.
            m_showLevelReward = false;
            m_gameEvents.Add(new GameEvent(EEventType.LevelMap_ShowLevelReward, m_levelRewards));            
            Debugger.LogDebug("-><color = FF0000 [mora] (int)EEventType.LevelMap_ShowLevelReward = {0}</color>",(int)EEventType.LevelMap_ShowLevelReward);
        }

        if (m_showCertificate)
        {
            m_showCertificate = false;
            m_gameEvents.Add(new GameEvent(EEventType.LevelMap_ShowCertificate, m_fullStarsChapter));
            Debugger.LogDebug("-><color = FF0000 [mora] (int)EEventType.LevelMap_ShowCertificate = {0}   m_fullStarsChapter= {1} </color>", (int)EEventType.LevelMap_ShowCertificate, m_fullStarsChapter);
        }
        if (m_showReview)
        {
            m_showReview = false;
            m_gameEvents.Add(new GameEvent(EEventType.Review_ShowRevivePanel));
            Debugger.LogDebug("-><color = FF0000 [mora] (int)EEventType.LevelMap_ShowReview = {0} </color>", (int)EEventType.Review_ShowRevivePanel);
        }
        // Always queued last, so it is raised only after every queued popup has asked for the next
        // one.
        m_gameEvents.Add(new GameEvent(EEventType.TalkData_LevelMap));

        // Starts the chain by raising the first queued event. Later events wait for show-pop-frame
        // events.
        ShowPopFrame();
    }
    /// <summary>
    /// 通关后,用于判断是否要显示获奥证书
    /// </summary>
    /// <param name="chapterID"></param>
    public void SetCertificateShow(int chapterID)
    {
        m_showCertificate = true;
        m_fullStarsChapter = chapterID;
    }

    /// <summary>
    /// 设置是否展示奖励界面
    /// </summary>
    /// <param name="levelRewards"></param>
    public void SetLastPassedLevel(List<int> levelRewards)
    {
        m_showLevelReward = true;
        m_levelRewards = levelRewards;
    }

    public void SetShowReview()
    {
        m_showReview = true;
    }

    private bool ShowPopFrame(IEvent evt = null)
    {
        if (m_gameEvents != null && m_gameEvents.Count > 0)
        {
            Debugger.LogDebug("[mora] ShpwPopFrame m_gameEvents = {0}", m_gameEvents);
            GameEvent theEvent = m_gameEvents[0];
            Debugger.LogDebug("[mora] ShpwPopFrame 即将调用的事件 = {0}", theEvent.GetKey());
            // The event is removed before it is raised, so a handler that comes straight back here
            // gets the next event rather than the same one.
            m_gameEvents.Remove(theEvent);
            GameSystem.EventMgr.TriggerEvent(theEvent);
        }
        return false;
    }
}
