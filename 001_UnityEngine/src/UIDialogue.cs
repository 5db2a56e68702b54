/*
 * Plays a level's intro dialogue one line per click on the mask, showing each line in either the
 * player's box or an NPC's box. LoadDialogues builds Dialogue entries from the level, dialogue and
 * NPC tables, then shows the first line. When the last line is passed, or the level has no entry,
 * DialogueEnd takes over. It hides this UI, shows the battle UI and enables tile click messages,
 * and 0.45 s later fires the show-teach event.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using TelmeDex;
public class UIDialogue : UIBase
{
    public delegate void DialogueEndDelegate();

    List<Dialogue> m_dialogues = new List<Dialogue>();

    public ControlDialogue  m_playerDialog;
    public ControlDialogue  m_npcDialog;

    public BoxCollider      m_mask;

    /// <summary>
    /// Starts at -1 so that the first NextDialogue call shows entry 0.
    /// </summary>
    int                     m_curDialogIndex = -1;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[] { };
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {

    }

    protected override void OnHided(IEvent evt)
    {

    }

    public void LoadDialogues(int level)
    {
        Debugger.LogWarning("[dev] UIDialogues  levelID = {0}", level);
        LEVELS_DATA levelData;
        if (DICT_LEVELS.Para.TryGetValue(level, out levelData))
        {
            var dialogues = levelData.DIALOGUES;
            if (dialogues.Length>0)
            {
                for (int i = 0; i < dialogues.Length; i++)
                {
                    var dialog = DICT_DIALOGUE.Para[dialogues[i]];
                    m_dialogues.Add(new Dialogue( dialog.NPC, dialog.CONTENTS));
                }
            }
            NextDialogue();
            Show(null);
        }
        else
        {
            DialogueEnd();
        }
    }
    void UIEvents()
    {
        UIEventListener.Get(m_mask.gameObject).onClick = NextDialogue;
    }

    void NextDialogue(GameObject go = null)
    {
        // Each call, whether from loading or from a mask click, advances one entry; moving past
        // the last entry finishes the dialogue.
        m_curDialogIndex++;
        if (m_curDialogIndex < m_dialogues.Count)
        {
            Dialogue dialog = m_dialogues[m_curDialogIndex];
            if (dialog.m_npcId == 1)
            {
                //若NpcID为1，则为主角自己
                m_playerDialog.SetDialog(Singleton<GameSaver>.Instance.Recoder.PlayerName, dialog.m_content, dialog.m_npcIcon);
                m_playerDialog.SetActive(true);
                m_npcDialog.SetActive(false);
            }
            else
            {
                m_npcDialog.SetDialog(dialog.m_npcName,dialog.m_content, dialog.m_npcIcon);
                m_npcDialog.SetActive(true);
                m_playerDialog.SetActive(false);
            }
        }
        else
        {
            DialogueEnd();
        }
        
    }

    void DialogueEnd()
    {
        Hide(null);
        FindObjectOfType<UIInitilize>().ShowUI();

        //开始显示提示信息
        FindObjectOfType<TileClickShowMessage>().enabled = true;

        Invoke("DelayShowTeach", 0.45f);
    }

    void DelayShowTeach()
    {
        var evt = new GameEvent((int)EGameEvent.EGameEvent_ShowTeach);
        GameSystem.EventMgr.TriggerEvent(evt);
    }
}

public class Dialogue
{
    public int      m_npcId;
    public string   m_npcName;
    public string   m_npcIcon;
    public string   m_content;

    /// <summary>
    /// The name and icon are read from the NPC table when the entry is constructed, using npcId as
    /// the key.
    /// </summary>
    public Dialogue(int npcId, string content)
    {
        m_npcId     = npcId;
        m_content   = content;

        m_npcName   = DICT_NPC.Para[npcId].NAME;
        m_npcIcon   = DICT_NPC.Para[npcId].ICON;
    }
}
