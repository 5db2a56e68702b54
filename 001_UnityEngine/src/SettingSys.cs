/*
 * Opens the settings screen as a game system. Entering loads the "Setting" scene in single mode,
 * together with "Net", through SceneController and subscribes to sceneLoaded. When the Setting
 * scene arrives, the system finds its UISetting and raises UI_SETTING_SHOW so the screen shows
 * itself. Leaving removes the subscription.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingSys : GameSystem
{
    private const string m_uiSettingPath = "Setting";
    private const string m_uiNetPath = "Net";

    private UISetting m_uiSetting;

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
        {
        };
    }

    void LoadScene()
    {
        List<string> others = new List<string>() { m_uiNetPath };
        Singleton<SceneController>.Instance.LoadLevel(m_uiSettingPath, LoadSceneMode.Single, others);

        // Every enter adds the handler once and every leave removes it once. Enters without
        // matching leaves would stack the handler and raise the show event several times per load.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // The "Net" scene also raises sceneLoaded and is skipped by this name check.
        if (scene.name == m_uiSettingPath)
        {
            m_uiSetting = GameObject.FindObjectOfType<UISetting>();
            // If the loaded scene has no UISetting, no show event is raised.
            if (m_uiSetting != null)
                EventMgr.TriggerEvent(new GameEvent(EventID.UI_SETTING_SHOW));
        }
    }



    #region System  Function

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
    #endregion

}
