/*
 * One level node on a chapter's level map, showing earned stars, a lock or unlock sprite and a
 * selected marker. Show takes a level row, reads the current chapter's saved record, and picks the
 * unlocked, locked or not-on-sale state; each state sets the sprites and the click action. Every
 * node listens for the level-selected event and turns its marker on only when the id matches its
 * own level, so one click clears the marker on all other nodes.
 */
using UnityEngine;
using System.Collections.Generic;
using TelmeDex;


public class UILevelItem : MonoBehaviour
{
    public UISprite m_lock;
    public UISprite m_unlock;
    public UISprite m_selected;
    public List<UIStar> m_stars = new List<UIStar>();

    #region CustomValue
    /// <summary>
    /// Set by Show and used by the click handlers and CheckIsSeletedLevel. Until Show runs,
    /// selection events only log a warning.
    /// </summary>
    private LEVELS_DATA m_levelData = null;
    #endregion

    #region Unity New Event
    void Awake()
    {
        m_selected.gameObject.SetActive(false);

        SystemAddEvents();
    }
    void Start()
    {
    }
    void OnDestroy()
    {
        SystemDetachEvents();
    }
    #endregion

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(EEventType.LevelMap_LevelSelected, LevelSelected);
    }
    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(EEventType.LevelMap_LevelSelected, LevelSelected);
    }
    public void Show(LEVELS_DATA data)
    {
        m_levelData = data;
        int petid = Singleton<GameSaver>.Instance.Recoder.CurrentPetID;
        ObjChapter objChapter0 = Singleton<GameSaver>.Instance.Recoder.FindChapter(Singleton<GameSaver>.Instance.Recoder.CurChapter);
        ObjLevel objLevel0 = objChapter0.FindLevel(data.ID);
        // A level with no requirement is written back as unlocked into the saved record.
        if (m_levelData.REQUIRE == 0)
        {
            objLevel0.Unlocked = true;
        }
        for (int i = 0; i < m_stars.Count; i++)
        {
            // Star i is lit when i is below the saved Stars. With 2 stars and 3 UIStar entries,
            // the first two are full and the third is empty.
            if (i <= objLevel0.Stars - 1)
            {
                m_stars[i].SetActive(true);
            }
            else
            {
                m_stars[i].SetActive(false);
            }
        }

        // The unlock checks run only if the chapter was bought or the level has SELL 0. Otherwise
        // the node goes straight to the on-sale state.
        if (objChapter0.Bought || data.SELL == 0)            //上架
        {
            if (objLevel0.Unlocked)
            {
                LevelUnlocked();
                return;
            }
            if (objLevel0.Completed)
            {
                LevelUnlocked();
                return;
            }
            // Re-reads REQUIRE from the level table using the saved level's id.
            if (DICT_LEVELS.Para[objLevel0.ID].REQUIRE == 0)
            {
                LevelUnlocked();
                return;
            }
            LevelLocking();
        }

        else //未上架
        {
            LevelOnSales();
        }
    }

    private void OnClick_ShowLevelDetail()
    {
        Debugger.LogDebug("[mora] 点击关卡：{0}-{1} 展示详情", m_levelData.NAME, m_levelData.ID);
        // The selected event goes out before the detail event, so every node updates its marker
        // first.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LevelMap_LevelSelected, m_levelData.ID));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LevelMap_LevelDetail, m_levelData));
    }


    private void OnClick_LevelLocking()
    {
        Debugger.LogDebug("[mora] 点击关卡：{0}-{1} 关卡锁定", m_levelData.NAME, m_levelData.ID);
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LevelMap_LevelLocking, m_levelData));
    }
    private void OnClick_LevelOnSales()
    {
        Debugger.LogDebug("[mora] 点击关卡：{0}-{1} 未购买关卡", m_levelData.NAME, m_levelData.ID);
        // Sends the current chapter id, not the level, to the on-sale handler.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LevelMap_LevelOnSales, Singleton<GameSaver>.Instance.Recoder.CurChapter));
    }
    private void LevelOnSales()
    {
        m_lock.gameObject.SetActive(true);
        m_unlock.gameObject.SetActive(false);
        m_selected.gameObject.SetActive(false);
        UIEventListener.Get(this.gameObject).onClick = x => { OnClick_LevelOnSales(); };
    }

    private void LevelLocking()
    {
        m_lock.gameObject.SetActive(true);
        m_unlock.gameObject.SetActive(false);
        m_selected.gameObject.SetActive(false);
        UIEventListener.Get(this.gameObject).onClick = x => { OnClick_LevelLocking(); };

    }

    private void LevelUnlocked()
    {
        m_lock.gameObject.SetActive(false);
        m_unlock.gameObject.SetActive(true);
        // Every state hides the marker, and only a later selected event can turn it on again.
        m_selected.gameObject.SetActive(false);
        UIEventListener.Get(this.gameObject).onClick = x => { OnClick_ShowLevelDetail(); };
    }

    private bool LevelSelected(IEvent evt = null)
    {
        int levelID = (int)evt.GetParam1();
        // A zero id makes the node compare against the first level listed for the current chapter.
        if (levelID != 0)
        {
            CheckIsSeletedLevel(levelID);
        }
        else
        {
            CheckIsSeletedLevel(DICT_CHAPTER.Para[Singleton<GameSaver>.Instance.Recoder.CurChapter].LEVELS[0]);
        }
        return false;
    }


    /// <summary>
    /// 检测是否点击了关卡
    /// </summary>
    private void CheckIsSeletedLevel(int levelID)
    {
        if (m_levelData != null)
        {
            if (levelID == m_levelData.ID)
            {
                m_selected.gameObject.SetActive(true);
            }
            else
            {
                m_selected.gameObject.SetActive(false);
            }
        }
        else
        {
            Debugger.LogWarning("[mora] Leveldata is Null!!");
        }
    }

}
