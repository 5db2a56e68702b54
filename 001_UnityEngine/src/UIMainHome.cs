/*
 * Main home screen that fills the chapter scroll grid with the books the player may see and shows
 * tip text on request. OnShowed first maps chapter ids to sale states taken from textbook shop
 * entries. It then filters the chapter table with those states and saved completion, and creates
 * UIChapterItem children from the result. Finally it resets the grid layout and scroll position
 * and raises the talk event.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIMainHome : UIBase
{
    public DaldanexScrollGrid m_chapters;
    public DaldanexTitleTips m_tips;
    #region VirtualFunc
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.MainHome_Hiden,Hide),
            new SysEventData(EEventType.MainHome_Show,Show),
            new SysEventData(EEventType.MainHome_ShowTips,ShowNotFinishTips),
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

    /// <summary>
    /// 课本显示条件：
    ///             1 上架（可购买）
    ///             2 上架（已购买）
    ///             3 未上架（已购买）
    ///             4 前置要求为0
    /// </summary>
    protected override void OnShowed(IEvent evt = null)
    {
        Dictionary<int, int> book_shelf_states = new Dictionary<int, int>();//书本ID，对应的上下架状态(0=未上架，1=已上架)

        List<CHAPTER_DATA> chapterDataList = new List<CHAPTER_DATA>();

        //记录书本ID对应的上下架状态
        foreach (SHOP_DATA shopItem in DICT_SHOP.Para.Values)     
        {
            if (shopItem.TYPE == 1)//必须是课本类型
            {
                BOOKS_DATA bookData = DICT_BOOKS.Para[shopItem.REWARD];
                // Only shop books tied to exactly one chapter set a state. Add throws if two such
                // entries name the same chapter.
                if (bookData.CHAPTER_ID.Length == 1)
                {
                    book_shelf_states.Add(bookData.CHAPTER_ID[0], shopItem.SELL);
                }
            }
        }

        foreach (CHAPTER_DATA chapterData in DICT_CHAPTER.Para.Values)
        {
            int thisBookState = 0;
            // A chapter with a zero state is hidden. State 2 stays hidden until its required
            // chapter is completed, and any other nonzero state is shown. Chapters without a shop
            // entry show only when REQUIRE is 0.
            if (book_shelf_states.TryGetValue(chapterData.ID,out thisBookState))
            {
                if (thisBookState != 0)//上架
                {
                    if (thisBookState == 2)
                    {
                        //有前置要求的向前索引
                        if (chapterData.REQUIRE != 0)
                        {
                            ObjChapter objChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(chapterData.REQUIRE);
                            if (!objChapter.Completed)
                            {
                                continue;
                            }
                        }
                    }
                    chapterDataList.Add(chapterData);
                }
            }
            else
            {
                if (chapterData.REQUIRE == 0)
                {
                    chapterDataList.Add(chapterData);
                }
            }
        }

        m_chapters.CreateChildren<UIChapterItem>(chapterDataList, null);
        m_chapters.m_grid.Reposition();
        m_chapters.m_scrollView.ResetPosition();
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.TalkData_LevelMap));
    }

    private bool ShowNotFinishTips(IEvent evt = null)
    {
        // The tip event's first parameter is shown as text through ToString.
        string str = evt.GetParam1().ToString();
        m_tips.TipsText = str;
        m_tips.Show();
        return false;
    }
}
