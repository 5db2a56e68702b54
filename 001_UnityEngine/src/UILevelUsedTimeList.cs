/*
 * Level-time ranking page. The show event clears the grid, starts a spinner and requests the list.
 * On a reply it splits the items into chunks of the page prefab's row count and instantiates one
 * page per chunk under the grid. It then re-initialises the page view. The return button raises an
 * event and hides the page; hiding resets the pages and clears the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using csproto;

public class UILevelUsedTimeList : UIBase
{
    public UIButton m_returnPage;
    public UILevelUsedTimePage m_pagePrefab;
    public UIGrid m_grid;
    public TweenRotation m_waitingTween;
    public UIPageView m_uiPageView;

    #region UI初始化

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)csproto.CSProtoExtension.GetProtocolID( typeof(csproto.CSResLevelUseTimeList))   , OnRespLevelUsedTimeList),
            new SysEventData((int)GameEventDef.EVT_ON_LEVEL_USED_TIME_LIST_SHOWED, Show),
            new SysEventData((int)GameEventDef.EVT_LEVEL_USED_TIME_LIST_HIDDEN, Hide)
        };
    }

    protected override void OnAwaked()
    {
        // Starts hidden until the show event arrives.
        Hide(null);
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    void UIEvents()
    {
        UIEventListener.Get(m_returnPage.gameObject).onClick = (x) =>
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_ON_RETURN_LEVEL_USED_TIME_LIST));

            Hide(null);
        };
    }
    #endregion

    void ShowWaitingEffect()
    {
        m_waitingTween.ResetToBeginning();
        m_waitingTween.PlayForward();
        m_waitingTween.gameObject.SetActive(true);
    }

    void HideWaitingEffect()
    {
        m_waitingTween.gameObject.SetActive(false);
    }

    protected override void OnShowed(IEvent evt)
    {
        // Old pages are removed before the request, so stale data is not shown while waiting.
        NGUITools.DestroyChildren(m_grid.transform);

        ShowWaitingEffect();

        var msg = new csproto.CSMsgReqBody();
        int msgID = (int)msg.Construct(typeof(csproto.CSReqLevelUseTimeList));

        GameSystem.NetSys.SendMsg(msg, (CSProtocalDef)msgID);
    }

    protected override void OnHided(IEvent evt)
    {
        m_uiPageView.ResetPages();
        NGUITools.DestroyChildren(m_grid.transform);
    }

    //响应处理.
    bool OnRespLevelUsedTimeList(IEvent evt)
    {
        // Cleared again on the reply, so each response replaces the grid contents rather than
        // adding to them.
        NGUITools.DestroyChildren(m_grid.transform);

        var response = ((CSMsgResponse)evt.GetParam1());
        var rsp = response.Body;

        // On any result other than 1 the spinner stays visible and the grid stays empty, but the
        // page view is still re-initialised.
        if (rsp.LevelUseTimeList.result == 1)
        {
            HideWaitingEffect();

            var levelUsedTimeList = rsp.LevelUseTimeList.levelUsedTimeList;
            // Page size comes from the prefab's row array. It must be positive whenever the list
            // is non-empty, or i % itemPerPage throws DivideByZeroException.
            var itemPerPage = m_pagePrefab.m_usedTimeItems.Length;

            var pagesData = new List<List<csproto.CSLevelUseTimeItem>>();

            List<csproto.CSLevelUseTimeItem> itemsData = null;

            //分页
            for (int i = 0; i < levelUsedTimeList.Count; i++)
            {
                // With 5 rows per page and 12 items, new chunks start at 0, 5 and 10, giving pages
                // of 5, 5 and 2.
                if (i % itemPerPage == 0)
                {
                    itemsData = new List<csproto.CSLevelUseTimeItem>();
                    pagesData.Add(itemsData);
                }
                
                if (itemsData != null)
                {
                    itemsData.Add(levelUsedTimeList[i]);
                }
            }

            foreach (var item in pagesData)
            {
                //创建对象
                var newPage = Instantiate(m_pagePrefab) as UILevelUsedTimePage;
                newPage.transform.parent = m_grid.transform;
                // Setting transform.parent keeps the world scale, so localScale is reset to fit
                // the grid.
                newPage.transform.localScale = Vector3.one;
                newPage.gameObject.SetActive(true);

                //设置数据
                newPage.FillPage(item);
            }

            // The grid lays out the new pages before the page view reads them.
            m_grid.Reposition();
        }
        

        m_uiPageView.InitPages();
        m_uiPageView.ResetPagesPosition();

        return false;
    }
}
