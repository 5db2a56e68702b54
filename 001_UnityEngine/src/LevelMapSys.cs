/*
 * Runs the level-map game state. On entry it picks the chapter's item scene from the chapter
 * table, loads the map scene with the item scene and the tips scene as sublevels, and subscribes
 * to sceneLoaded. Reward, certificate and review events that arrive before the map exists only set
 * pending flags and data. When the map scene reports loaded, OnUILoaded finds the UILevelMap,
 * passes each pending item to it once, and raises LevelMapShow with the current chapter. Init must
 * run before LoadScene because it sets the item scene path used as a sublevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using csproto;

public class LevelMapSys : GameSystem
{
    const string m_uiLevelMapPath = "LevelMap";
    /// <summary>
    /// Init replaces this default on every entry with the LEVEL_MAP value of the current chapter,
    /// so the scene-name check in OnUILoaded follows the chapter.
    /// </summary>
    private string m_uiLevelMapItemsPath = "LevelMap - Chapter1";
    private UILevelMap m_uiLevelMap;
    private UILevelItems m_uiLevemItems;

    /// <summary>
    /// Filled by SetLevelRewardsShow with the ids converted to int, then handed to the map in
    /// OnUILoaded.
    /// </summary>
    private List<int>   m_levelRewards      = new List<int>();
    private int         m_fullStarsChapter  = 0;
    private bool        m_showCertificate   = false;
    /// <summary>
    /// Both show flags are reset in Init, so each entry raises LevelMapShow and LevelItemsShow at
    /// most once, even if sceneLoaded fires again for the same scene.
    /// </summary>
    private bool        m_uiLevelMapShow    = false;
    private bool        m_uiLevelMapItemsShow   = false;
    private bool        m_showLevelReward   = false;
    private bool        m_showReview        = false;

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[] 
        {
            new SysEventData((int)EventId.ShowLevelPassedReward, SetLevelRewardsShow),
            new SysEventData((int)EventId.InitialAchievementState, SetCertificateShow),
            new SysEventData((int)EventId.ShowLastPassedLevelReview, SetShowReview),
            new SysEventData(EEventType.MainHome_ChapterDetailEnter, EnterChapter),
        };
    }

    private void LoadScene()
    {
        UnitySingleton<AudioManager>.Instance.PlayBGM("music_main");
        List<string> subLevels = new List<string>();
        subLevels.Add(m_uiLevelMapItemsPath);
        subLevels.Add(Singleton<CommonConstant>.Instance.TipsSceneName);
        Singleton<SceneController>.Instance.LoadLevel(m_uiLevelMapPath, UnityEngine.SceneManagement.LoadSceneMode.Single, subLevels);
        // The handler stays subscribed until SysLeave calls UnLoadScene, so every scene loaded in
        // between reaches OnUILoaded.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnUILoaded;
    }

    private void UnLoadScene()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnUILoaded;
    }

    private void OnUILoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode sceneMode)
    {
        // These two checks are independent because sceneLoaded reports each scene separately, the
        // map scene and the item scene alike.
        if (scene.name == m_uiLevelMapPath)
        {
            m_uiLevelMap = GameObject.FindObjectOfType<UILevelMap>() as UILevelMap;

            if (!m_uiLevelMapShow)
            {
                m_uiLevelMapShow = true;

                // Pending work is applied in this order: rewards, then certificate, then review,
                // and then LevelMapShow is raised. Each flag is cleared so it is applied only
                // once.
                if(m_showLevelReward)
                {
                    m_showLevelReward = false;
                    m_uiLevelMap.SetLastPassedLevel(m_levelRewards);
                }
                if(m_showCertificate)
                {
                    m_showCertificate = false;
                    m_uiLevelMap.SetCertificateShow(m_fullStarsChapter);
                    // The chapter value is only valid while m_showCertificate is set, so it goes
                    // back to zero once it has been used.
                    m_fullStarsChapter = 0;
                }
                if (m_showReview)
                {
                    m_showReview = false;
                    m_uiLevelMap.SetShowReview();
                }
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.LevelMapShow, 
                    Singleton<GameSaver>.Instance.Recoder.CurChapter));
            }
        }
        if (scene.name == m_uiLevelMapItemsPath)
        {
            m_uiLevemItems = GameObject.FindObjectOfType<UILevelItems>() as UILevelItems;

            if (!m_uiLevelMapItemsShow)
            {
                m_uiLevelMapItemsShow = true;
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.LevelItemsShow));
            }
        }
    }

    private bool EnterChapter(IEvent evt)
    {
        // The first parameter must be a boxed int, or the cast throws. The state switch then leads
        // to SysEnter, and Init reads this chapter to choose the item scene.
        Singleton<GameSaver>.Instance.Recoder.CurChapter = (int)evt.GetParam1();
        GameRoot.SwitchToState(EGameStateType.LevelMap);
        return true;
    }

    private bool SetShowReview(IEvent evt)
    {
        m_showReview = true;
        return false;
    }

    private bool SetLevelRewardsShow(IEvent evt = null)
    {
        // The event's first parameter must be a List<uint>. Each id is cast to int before it is
        // stored.
        List<uint> rewards = (List<uint>)evt.GetParam1();
        m_showLevelReward = true;
        foreach (uint reward in rewards)
        {
            m_levelRewards.Add((int)reward);
        }
        return true;
    }

    private bool SetCertificateShow(IEvent evt = null)
    {
        // Convert.ToInt32 accepts any boxed numeric value or numeric string as the chapter number.
        m_fullStarsChapter = System.Convert.ToInt32(evt.GetParam1());
        m_showCertificate = true;
        return true;
    }

    private bool SetLevelReward(IEvent evt = null)
    {
        return false;
    }

    private void Init()
    {
        m_uiLevelMapShow = false;
        m_uiLevelMapItemsShow = false;
        // The current chapter must be a key in the chapter table. Its LEVEL_MAP value becomes the
        // scene name that OnUILoaded compares against.
        m_uiLevelMapItemsPath = DICT_CHAPTER.Para[Singleton<GameSaver>.Instance.Recoder.CurChapter].LEVEL_MAP;
    }

    public override void SysInitial()
    {
        base.SysInitial();
        SysNeedReady = false;
    }
    public override void SysFinalize()
    {
        base.SysFinalize();
    }
    public override IEnumerator SysReadyCo()
    {
        yield return null;
    }
    public override bool SysEnter()
    {
        // Init comes first so that LoadScene requests the item scene of the current chapter rather
        // than the previous one.
        Init();
        LoadScene();
        return base.SysEnter();
    }
    public override IEnumerator SysEnterCo()
    {
        yield break;
    }
    public override void SysLeave()
    {
        base.SysLeave();
        // Removes the sceneLoaded handler added in LoadScene, so scenes loaded in later states are
        // no longer processed here.
        UnLoadScene();
    }
    public override void SysLastLeave()
    {
        base.SysLastLeave();
    }
    public override void SysUpdate()
    {
        base.SysUpdate();
    }
    public override void OnStateChangeFinish()
    {
        base.OnStateChangeFinish();
    }
}
