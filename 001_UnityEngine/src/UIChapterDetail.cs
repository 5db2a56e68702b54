/*
 * Shows a chapter's detail popup with its name, description, decoration texture and one intro
 * entry for each NPC who speaks in its levels. The confirm button raises the enter event for the
 * shown chapter. On start, SettleChaptersNPCs builds the chapter-to-NPC lists once from the
 * chapter, level, dialogue and NPC tables, and then the panel hides itself until the show event
 * arrives. OnShowed reads the chapter id from the event, rebuilds the grid of intros from the
 * cached list and plays the frame's open tweens. OnHided rewinds those tweens so the next showing
 * animates from the start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class UIChapterDetail : UIBase
{
    /// <summary>
    /// NPC id that is left out of every chapter's list, because SettleChaptersNPCs removes it after
    /// collecting each chapter's speakers.
    /// </summary>
    const int m_mainRoleId = 1;
    public DaldanexButton m_closeBtn;
    public DaldanexButton m_confirmBtn;

    public DaldanexLabel m_title;
    public DaldanexLabel m_description;
    public UITexture m_bookDecorate;
    public DaldanexPopFrameSimple m_popFrame;
    public UIGrid m_npcGrid;
    public UINPCIntro m_uiNPCInfoPrefab;

    List<UINPCIntro> m_npcIntros;
    Dictionary<int, Texture> m_npcIcons;
    /// <summary>
    /// Maps a chapter id to the distinct NPCs speaking in its levels. It is filled once in
    /// OnStarted and only read afterwards.
    /// </summary>
    Dictionary<int, List<NPC_DATA>> m_chaptersNPCs;
    int m_chapter;

    #region VirtualFunc

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] { new SysEventData(EEventType.MainHome_ChapterDetailShow, Show) };
    }

    protected override void OnStarted()
    {
        // Must run before any show, because OnShowed indexes m_chaptersNPCs and clears
        // m_npcIntros, and both are created here.
        SettleChaptersNPCs();
        UIEvents();
        Hide();
    }

    #endregion

    private void UIEvents()
    {
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = x => { EnterLevelMap();};
        UIEventListener.Get(m_closeBtn.gameObject).onClick = x => { Hide(); }; 
    }

    private void EnterLevelMap(GameObject go = null)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.MainHome_ChapterDetailEnter, m_chapter));
    }

    //章节详情界面入口，
    protected override void OnShowed(IEvent evt = null)
    {
        // The event's first parameter must be a boxed int chapter id. A chapter that is not in the
        // chapter table throws at the lookups below.
        m_chapter = (int)evt.GetParam1();
        m_npcIntros.Clear();
        // Old intros are destroyed before new ones are made, so repeated showings don't stack
        // entries.
        m_npcGrid.transform.DestroyChildren();

        CHAPTER_DATA chapterData = DICT_CHAPTER.Para[m_chapter];
        m_title.Text = chapterData.NAME;
        m_description.Text = chapterData.DESCRIPTION;
        m_bookDecorate.mainTexture = Resources.Load<Texture>(chapterData.BOOK_DECORATE);

        List<NPC_DATA> npcs = m_chaptersNPCs[m_chapter];

        for (int i = 0; i < npcs.Count; ++i)
        {
            UINPCIntro npcIntro = (UINPCIntro)GameObject.Instantiate(m_uiNPCInfoPrefab);
            npcIntro.SetNPCIntro(npcs[i]);
            npcIntro.transform.parent = m_npcGrid.transform;
            npcIntro.transform.localScale = Vector3.one;
            npcIntro.gameObject.SetActive(true);
            m_npcIntros.Add(npcIntro);
        }

        // Asks the grid to lay out the intros that were just parented to it.
        m_npcGrid.repositionNow = true;
        m_popFrame.m_tweenScale.PlayForward();
        m_popFrame.m_tweenAlpha.PlayForward();
    }

    protected override void OnHided(IEvent evt = null)
    {
        base.OnHided(evt);
        m_popFrame.m_tweenScale.ResetToBeginning();
        m_popFrame.m_tweenAlpha.ResetToBeginning();
    }

    private void SettleChaptersNPCs()
    {
        m_npcIcons = new Dictionary<int, Texture>();

        foreach(KeyValuePair<int, NPC_DATA> pair in DICT_NPC.Para)
        {
            m_npcIcons.Add(pair.Value.ID, Resources.Load<Texture>(pair.Value.ICON));
        }

        m_chaptersNPCs = new Dictionary<int, List<NPC_DATA>>(8);
        m_npcIntros = new List<UINPCIntro>();
        // One set is reused for every chapter and cleared after each, so a chapter's list holds
        // each NPC once even if that NPC speaks in many dialogues.
        HashSet<int> s_npcSet = new HashSet<int>();

        foreach (KeyValuePair<int, CHAPTER_DATA> pair in DICT_CHAPTER.Para)
        {
            int[] levels = pair.Value.LEVELS;
            for (int i = levels.Length, j = 0; j < i; ++j)
            {
                int[] dialogues = DICT_LEVELS.Para[levels[j]].DIALOGUES;

                for (int m = dialogues.Length, f = 0; f < m; ++f)
                {
                    s_npcSet.Add(DICT_DIALOGUE.Para[dialogues[f]].NPC);
                }
            }
            // Removing after collection means the main role never appears, whichever dialogues it
            // speaks in.
            s_npcSet.Remove(m_mainRoleId);

            List<NPC_DATA> npcs = new List<NPC_DATA>(s_npcSet.Count);

            foreach (int id in s_npcSet)
            {
                npcs.Add(DICT_NPC.Para[id]);
            }

            s_npcSet.Clear();

            m_chaptersNPCs.Add(pair.Key, npcs);
        }
    }
}
