/*
 * Manages a battle level's answer list: a tip button, and a tween that slides the list open or
 * closed. Outside level editing, the tip button asks for an advert before the list opens. Init
 * fills the list with drag items from the map's answers, but only in story and rank battles. The
 * advert flow is event-driven: a click fires the watch-ads event, and the after-watch event sets
 * m_watchedAds and opens the list.
 */
using UnityEngine;

public class UIAnswer : MonoBehaviour
{

    public UIAutoHeightGrid m_answerListTable;
    public UITipButton      m_tipButton;
    public UITweener        m_answerListTweener;
    public UIClickMask      m_uiClickMask;

    [HideInInspector]
    public bool             m_answerListShowed = false;
    bool            m_watchedAds = false;           //只是检查是否看过广告，而做的状态保存
    string          m_mapName;

    void Awake()
    {
        AddSystemEvents();
    }

    void Start()
    {
        UIEventListener.Get(m_tipButton.gameObject).onClick = OnClick_ShowAnswer;
    }

    void OnDestroy()
    {
        DetachSystemEvents();
    }

    /// <summary>
    /// Added in Awake and removed in OnDestroy, so the listener lasts exactly as long as this
    /// object.
    /// </summary>
    void AddSystemEvents()
    {
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_AfterWatchAds,   AfterWatchingAds);
    }

    void DetachSystemEvents()
    {
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_AfterWatchAds, AfterWatchingAds);
    }

    public void Init(BattleMapController mapController)
    {
        System.Collections.Generic.List<AnswerAction> answers = mapController.m_answers;
        m_mapName = mapController.MapName;

        if ((GameRoot.CurState == EGameStateType.StoryBattle || GameRoot.CurState == EGameStateType.RankBattle) && answers != null && answers.Count > 0)
        {//在游戏自定义的模式下，不自动生成答案物块列表。
            m_tipButton.gameObject.SetActive(true);
            //do create answers dragItems. 设置多个UGUICountableDragItem数据
            DragItemCreateHelper.CreateDragItems(answers, m_answerListTable, true);

            //设置集合框里所有物体的Depth
            var depth = NGUITools.FindInParents<UIPanel>(m_answerListTable.gameObject).depth + 1;
            var childList = m_answerListTable.GetChildList();
            foreach (var child in childList)
            {
                var dragItem = child.GetComponent<UICountableDragItem>();
                dragItem.SetDragItemDepth(depth);
            }

            m_watchedAds = false;
            m_tipButton.gameObject.SetActive(true);
            m_tipButton.ChangeSpriteFill(1f);
        
            //检查一次，看 运行界面 是否存在数字块儿
            UnitySingleton<DragDropManager>.Instance.CheckHasUIDragDropItem();
            // One second later, the table's UIWidget component is destroyed outright.
            Invoke("DelayDisableAnchor", 1f);         
        }
        else
        {
            m_tipButton.gameObject.SetActive(false);
        }
        
    }
    
    /// <summary>
    /// A previous state of LevelCustom skips the advert. Otherwise, an unwatched advert fires the
    /// watch-ads event, and the list opens only later in AfterWatchingAds.
    /// </summary>
    public void OnClick_ShowAnswer(GameObject go)
    {
        //如果是进行游戏编辑操作，就不用看广告了，具有最高的优先级
        if (GameRoot.PreState == EGameStateType.LevelCustom)
        {
            //直接显示
            PlayAnswerListTween();
        }
        else
        {
            if (m_watchedAds)
            {
                PlayAnswerListTween();
            }
            else
            {
                var e = new GameEvent((int)EGameEvent.EGameEvent_DoWatchAds);
                GameSystem.EventMgr.TriggerEvent(e);
            }
        }
    }

    /// <summary>
    /// Opening the list raises the click mask and fires the use-answer event. Closing it lowers the
    /// mask and clears m_watchedAds, so each later opening needs another advert.
    /// </summary>
    public void PlayAnswerListTween()
    {
        if (m_answerListTweener != null)
        {
            if (!m_answerListShowed)
            {
                m_answerListTweener.PlayForward();
                m_answerListShowed = true;
                m_uiClickMask.EnableClickMask(); 

                GameEvent e    = new GameEvent((int)EGameEvent.EGameEvent_UseAnwser);
                GameSystem.EventMgr.TriggerEvent(e);
            }
            else
            {
                m_answerListTweener.PlayReverse();
                m_answerListShowed = false;
                m_watchedAds = false;
                m_uiClickMask.DisableClickMask();
            }
        }
    }

    /// <summary>
    /// Only ever closes the list; it clears m_watchedAds but does not touch the click mask.
    /// </summary>
    public void HideAnswerList()
    {
        if (m_answerListTweener != null)
        {
            if (m_answerListShowed)
            {
                m_answerListTweener.PlayReverse();
                m_answerListShowed = false;
                m_watchedAds = false;
            }
        }
    }

    void DisableAnswerListGrids()
    {
        // GetComponentsInChildren includes the table's own components, so its own grid and ReSize
        // are disabled too.
        var grids = m_answerListTable.GetComponentsInChildren<UIGrid>();
        var reSizes = m_answerListTable.GetComponentsInChildren<ReSize>();

        foreach (var grid in grids)
        {
            grid.enabled = false;
        }

        foreach (var reSize in reSizes)
        {
            reSize.enabled = false;
        }
    }

    void DelayDisableAnchor()
    {
        var widget = m_answerListTable.GetComponent<UIWidget>();
        Destroy(widget);
    }

    bool AfterWatchingAds(IEvent evt = null)
    {
        m_watchedAds = true;
        PlayAnswerListTween();
        return false;
    }

    public void HideAnswerBtn()
    {
        m_tipButton.Hide();
    }

    public void ShowAnswerBtn()
    {
        m_tipButton.Show();
    }
}
