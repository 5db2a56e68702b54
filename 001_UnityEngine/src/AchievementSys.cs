/*
 * Game system for the achievement screen. Entering it asks SceneController to load the achievement
 * scene in single mode and subscribes to Unity's sceneLoaded. Leaving it unsubscribes. When the
 * matching scene finishes loading, it finds the UIAchievement component and raises
 * DISPLAY_ACHIEVEMENT so the screen can fill itself. SysInitial clears SysNeedReady, so this
 * system does not need to report readiness.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AchievementSys : GameSystem
{
    private const string m_uiAchievementPath = "Achievement";

    private UIAchievement m_uiAchievement;

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
        {
        };
    }

    private void LoadScene()
    {
        SceneController.Instance.LoadLevel(m_uiAchievementPath, LoadSceneMode.Single, new List<string> { Singleton<CommonConstant>.Instance.TipsSceneName });
        // This subscription pairs with the removal in UnLoadScene, which SysLeave calls. Because
        // C# events keep duplicate handlers, entering twice without leaving would add OnUILoaded
        // twice.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    private void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // sceneLoaded fires for every scene loaded while subscribed, so only the scene whose name
        // matches the achievement path is acted on.
        if (scene.name == m_uiAchievementPath)
        {
            m_uiAchievement = FindObjectOfType<UIAchievement>();
            // If the loaded scene has no UIAchievement, the display event is not raised and the
            // field stays null.
            if (m_uiAchievement != null)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.DISPLAY_ACHIEVEMENT));
            }
        }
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
