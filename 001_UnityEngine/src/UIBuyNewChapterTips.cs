/*
 * Decides, on CheckNewChapterBuyTips, whether to show a popup that sends the player to the shop.
 * If the given chapter is completed, it looks for a shop book covering exactly the next chapter
 * and shows the popup when that book is on sale or next-sell and the next chapter is not bought.
 * If the chapter is not completed and not bought, it shows the popup when any on-sale level
 * requires a free level the player has completed. Cancel hides the popup. The shop button switches
 * to the Shop state. Hiding rewinds the tweens and raises NewChapterBuyTipsHide.
 */
using System;
using UnityEngine;
using TelmeDex;

public class UIBuyNewChapterTips : UIBase 
{
    public DaldanexPopFrameSimple m_popFrame;
    public DaldanexButton m_cancelBtn;
    public DaldanexButton m_goShopBtn;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)EventId.CheckNewChapterBuyTips, CheckNeedShow),

        };
    }
    protected override void OnStarted()
    {
        UIEvents();
    }

    private bool CheckNeedShow(IEvent evt = null)
    {
        int chapterId = Convert.ToInt32(evt.GetParam1());//上一章节的ID

        // The chapter found here is used without a null check, so the id must resolve to a
        // recorded chapter. The same holds for the next chapter below.
        ObjChapter chapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(chapterId);
        if (chapter.Completed)//如果章节已经完成的话
        {
            ObjChapter nextChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(chapter.NextChapterID);
            bool shouldShowTip = false;
            foreach (var shopData in DICT_SHOP.Para.Values)//遍历能卖的书
            {
                if (shopData.TYPE == (int)ShopItemType.Book)
                {
                    // Only single-chapter books count. For example, CHAPTER_ID {3} matches next
                    // chapter 3, while a bundle {3,4} does not.
                    int[] chapterIDArray = DICT_BOOKS.Para[shopData.REWARD].CHAPTER_ID;
                    if (chapterIDArray.Length == 1 && chapterIDArray[0] == nextChapter.ID)
                    {
                        shouldShowTip = (shopData.SELL == Convert.ToInt32(SellType.OnSell) || 
                            shopData.SELL == Convert.ToInt32(SellType.NextSell));
                        // The first matching book decides the result, and later shop entries are
                        // not examined.
                        break;
                    }
                }
            }
            if (!nextChapter.Bought)//下章节没买
            {
                if (shouldShowTip)
                {
                    Show();
                }
            }
        }
        else//章节没通关
        {
            if (!chapter.Bought)
            {
                foreach (int id in DICT_CHAPTER.Para[chapterId].LEVELS)
                {
                    LEVELS_DATA levelData = DICT_LEVELS.Para[id];
                    // A REQUIRE of 0 means the level has no prerequisite level, so it cannot
                    // trigger the tip.
                    if (levelData.SELL == Convert.ToInt32(LevelSellState.OnSales) && levelData.REQUIRE != 0)
                    {
                        LEVELS_DATA requireLevelData = DICT_LEVELS.Para[levelData.REQUIRE];
                        ObjLevel requireLevel = Singleton<GameSaver>.Instance.Recoder.FindLevelInChapter(chapterId, levelData.REQUIRE);
                        // Example: an on-sale level requiring a free level the player has already
                        // completed shows the popup once and stops the scan.
                        if (requireLevel.Completed && requireLevelData.SELL == Convert.ToInt32(LevelSellState.OnFree))
                        {
                            Show();
                            break;
                        }
                    }
                }
            }
        }
        // Returns false whether or not the popup was shown.
        return false;
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = OnClick_HidePopFrame;
        UIEventListener.Get(m_goShopBtn.gameObject).onClick = OnClick_GoShopping;
    }

    private void OnClick_GoShopping(GameObject go = null)
    {
        // Only switches state and does not call Hide here.
        GameRoot.SwitchToState(EGameStateType.Shop);

    }

    private void OnClick_HidePopFrame(GameObject go = null)
    {
        Hide();
    }
    protected override void OnShowed(IEvent evt = null)
    {
        Debugger.LogDebug("[kovo] UIBuyNewChapterTips is Showing");
        m_popFrame.m_tweenAlpha.PlayForward();
        m_popFrame.m_tweenScale.PlayForward();

    }
    protected override void OnHided(IEvent evt = null)
    {
        m_popFrame.m_tweenAlpha.ResetToBeginning();
        m_popFrame.m_tweenScale.ResetToBeginning();
        // Lets other listeners know the tip has closed after the tweens are rewound to their
        // start.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.NewChapterBuyTipsHide));
    }
}
