/*
 * Binds the current chapter's levels, in order, to the UILevelItem nodes placed under m_levelsPos,
 * then selects one level. On the items-show event it collects the nodes, shows level i on node i,
 * and registers each pair with the center scroll view when one is set. The level to select is the
 * last selected one if it belongs to this chapter; otherwise a fallback search over saved progress
 * chooses one. A nonzero result raises the level-selected event and centers the view on it.
 */
using UnityEngine;
using System.Collections.Generic;
using TelmeDex;

public class UILevelItems : UIBase
{
    public GameObject m_levelsPos;
    public CenterScrollView m_CenterScrollView;
    private List<UILevelItem> m_levelItems = new List<UILevelItem>();

    #region VirtualFunc
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.LevelMap_ItemsHide,Hide),
            new SysEventData(EEventType.LevelMap_ItemsShow,Show),
        };
    }
    protected override void OnStarted()
    {
        UIEvents();
    }
    #endregion
    private void UIEvents()
    {
    }
    private void OnClick_CloseLevelMap()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        // Rebuilt on every show, so nodes added to or removed from the hierarchy are picked up.
        m_levelItems.Clear();
        foreach (UILevelItem item in m_levelsPos.transform.GetComponentsInChildren<UILevelItem>())
        {
            m_levelItems.Add(item);
        }
        int chapter = Singleton<GameSaver>.Instance.Recoder.CurChapter;
        //获取
        CHAPTER_DATA data = DICT_CHAPTER.Para[chapter];
        List<LEVELS_DATA> levels = new List<LEVELS_DATA>();
        int levelId = 0;
        bool lastLevelIsFind = false;
        foreach (int id in data.LEVELS)
        {
            levels.Add(DICT_LEVELS.Para[id]);
            if (id == Singleton<GameSaver>.Instance.Recoder.LastSelectedLevel)
            {
                levelId = id;
                lastLevelIsFind = true;
            }
        }
        // Only pairs present in both lists are filled. For example, 10 nodes and 8 levels fill
        // nodes 0 to 7 and leave the rest untouched.
        for (int i = 0; i < m_levelItems.Count && i < levels.Count; i++)
        {
            if (levels[i] != null)
            {
                m_levelItems[i].Show(levels[i]);
                if (m_CenterScrollView != null)
                    m_CenterScrollView.AddLevelItem(levels[i].ID, m_levelItems[i]);
            }
        }
        // The fallback runs only when the last selected level is not in this chapter.
        if (!lastLevelIsFind)
        {
            ObjChapter theChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(Singleton<GameSaver>.Instance.Recoder.CurChapter);
            ObjLevel theLevel = theChapter.FindLevel(data.LEVELS[0]);

            // Applies only to a bought chapter or a first level with SELL 0. Otherwise levelId
            // stays 0 and nothing is selected.
            if (theChapter.Bought || DICT_LEVELS.Para[theLevel.ID].SELL == 0)//购买了或者是已上架图书
            {
                if (theChapter.Completed || !theLevel.Completed)//整本书已完成或第一关未完成，显示书本第一关
                {
                    levelId = theLevel.ID;
                }
                else//显示下一级可解锁关卡
                {
                    // Stops at the first level, in table order, that is unlocked but not
                    // completed, or whose required level is completed while the level is still
                    // locked. In both cases the chosen id is that level's REQUIRE, and a REQUIRE
                    // of 0 leaves nothing selected.
                    foreach (LEVELS_DATA leveldata in levels)
                    {
                        ObjLevel level = theChapter.FindLevel(leveldata.ID);
                        if (level.Completed == false && level.Unlocked == true)//没有打过并且是解锁的
                        {
                            levelId = leveldata.REQUIRE;
                            break;
                        }
                        if (leveldata.REQUIRE != 0)
                        {
                            ObjLevel levelReq = theChapter.FindLevel(leveldata.REQUIRE);
                            if (levelReq.Completed && level.Unlocked == false)//当级别通关
                            {
                                levelId = levelReq.ID;
                                break;
                            }
                        }
                    }
                }
            }
        }
        // Zero means no level was chosen, so no selection event or centering happens.
        if (levelId != 0)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LevelMap_LevelSelected, levelId));
            if (m_CenterScrollView != null)
                m_CenterScrollView.CenterScrollViewOnSelectedLevel(levelId);
        }

    }
}
