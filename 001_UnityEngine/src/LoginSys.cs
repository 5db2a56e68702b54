/*
 * Drives the login game system. On entering, it asks the scene-change controller to load the login
 * UI scenes and Net, finds their UI components as they load, and starts the login flow once the
 * five it needs exist. Two paths fill the UI fields: the SceneManager.sceneLoaded handler, per
 * scene, and the controller's finish callback, once for all; either can call StartLogin. Each
 * system update then passes the current time to the login flow. Leaving the system removes the
 * scene-load handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using csproto;
using ProtoBuf;

using UnityEngine.UI;

public class LoginSys : GameSystem
{
    /// <summary>
    /// These names are both passed to StartChange and matched against Scene.name in OnUILoaded, so
    /// each must equal its scene's name.
    /// </summary>
    private const string m_uiLoginPath          = "Login";
    private const string m_uiLoginAccountPath   = "LoginAccount";
    private const string m_uiLoginNoticePath    = "LoginNotice";
    private const string m_uiLoginRegisterPath  = "LoginRegister";
    private const string m_uiServerPath         = "ServerSelect";
    private const string m_uiLoginDaldanexPath     = "LoginDaldanex";
    private const string m_uiLoginSDKNoUIPath   = "LoginSDKNoUI";
    private const string m_uiLoginBindPath      = "LoginBind";

    private const string m_uiNetPath            = "Net";

    /// <summary>
    /// Each stays null until its scene has loaded and FindObjectOfType finds the component there.
    /// </summary>
    private UILogin         m_uiLogin           = null;
    private UIAccount       m_uiAccount         = null;
    private UILoginNotice   m_uiLoginNotice     = null;
    private UIRegister      m_uiRegister        = null;
    private UIServerList    m_uiServerList      = null;
    private UILoginDaldanex    m_uiLoginDaldanex      = null;
    private UILoginSDKNoUI  m_uiLoginSDKNoUI    = null;
    private UILoginBind     m_uiLoginBind       = null;

    #region 继承方法

    // 系统事件映射函数
    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]{
        };
    }

    #endregion 继承方法

    #region 加载界面

    private void LoadScene()
    {
        // Subscribed before StartChange so that scenes finishing during the change are seen;
        // UnLoadScene removes it.
        SceneManager.sceneLoaded += this.OnUILoaded;
        // Runs when the controller finishes the change: it looks up all eight components again and
        // starts login only if login, server list, Daldanex, SDK-no-UI and bind were found;
        // account, notice and register may be missing.
        UnitySingleton<SceneChangeController>.Instance.m_loadSceneFinish = delegate()
        {
            m_uiLogin           = GameObject.FindObjectOfType<UILogin>();
            m_uiAccount         = GameObject.FindObjectOfType<UIAccount>();
            m_uiLoginNotice     = GameObject.FindObjectOfType<UILoginNotice>();
            m_uiRegister        = GameObject.FindObjectOfType<UIRegister>();
            m_uiServerList      = GameObject.FindObjectOfType<UIServerList>();
            m_uiLoginDaldanex      = GameObject.FindObjectOfType<UILoginDaldanex>();
            m_uiLoginSDKNoUI    = GameObject.FindObjectOfType<UILoginSDKNoUI>();
            m_uiLoginBind       = GameObject.FindObjectOfType<UILoginBind>();

            if (m_uiLogin != null && m_uiServerList != null && m_uiLoginDaldanex != null && m_uiLoginSDKNoUI != null && m_uiLoginBind != null)
            {
                StartLogin();
            }
        };
        // Net is loaded alongside the login scenes but has no UI field here.
        UnitySingleton<SceneChangeController>.Instance.StartChange(
            new List<string>
            {
                m_uiLoginPath,
                m_uiNetPath,
                m_uiLoginAccountPath,
                m_uiLoginNoticePath,
                m_uiLoginRegisterPath,
                m_uiServerPath,
                m_uiLoginDaldanexPath,
                m_uiLoginSDKNoUIPath,
                m_uiLoginBindPath
            });
    }

    private void UnLoadScene()
    {
        // Without this, the handler keeps firing for scenes loaded after the system is left.
        SceneManager.sceneLoaded -= this.OnUILoaded;
    }

    /// <summary>
    /// Called for every scene load; it refreshes only the field whose scene name matches, then runs
    /// the same five-component check, so once all five exist, each later scene load calls
    /// StartLogin again.
    /// </summary>
    private void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        if (scene.name == m_uiLoginPath)
        {
            m_uiLogin = GameObject.FindObjectOfType<UILogin>();
        }
        if (scene.name == m_uiLoginAccountPath)
        {
            m_uiAccount = GameObject.FindObjectOfType<UIAccount>();
        }
        if (scene.name == m_uiLoginNoticePath)
        {
            m_uiLoginNotice = GameObject.FindObjectOfType<UILoginNotice>();
        }
        if (scene.name == m_uiLoginRegisterPath)
        {
            m_uiRegister = GameObject.FindObjectOfType<UIRegister>();
        }
        if (scene.name == m_uiServerPath)
        {
            m_uiServerList = GameObject.FindObjectOfType<UIServerList>();
        }
        if (scene.name == m_uiLoginDaldanexPath)
        {
            m_uiLoginDaldanex = GameObject.FindObjectOfType<UILoginDaldanex>();
        }
        if (scene.name == m_uiLoginSDKNoUIPath)
        {
            m_uiLoginSDKNoUI = GameObject.FindObjectOfType<UILoginSDKNoUI>();
        }
        if (scene.name == m_uiLoginBindPath)
        {
            m_uiLoginBind = GameObject.FindObjectOfType<UILoginBind>();
        }
        if (m_uiLogin != null && m_uiServerList != null && m_uiLoginDaldanex != null && m_uiLoginSDKNoUI != null && m_uiLoginBind != null)
        {
            StartLogin();
        }
    }
    #endregion 加载界面

    #region 登录流程
    private void StartLogin()
    {
        // Hands the login and pay singletons to the login flow.
        GameLogin.Instance.Start(LoginBase.Instance, PayBase.Instance);
    }

    private void UpdateLogin()
    {
        // Time.time is seconds since the game started, scaled by Time.timeScale.
        float curTime = Time.time;
        GameLogin.Instance.OnUpdate(curTime);
    }
	#endregion 登录流程

    #region 生命周期函数
    public override void SysInitial()
    {
        base.SysInitial();
        // Assigned after base.SysInitial so the base call cannot overwrite it.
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
        // UI scenes are requested before the base enter runs.
        LoadScene();

        UnitySingleton<AudioManager>.Instance.PlayBGM("music_battle");
        return base.SysEnter();
    }

    public override IEnumerator SysEnterCo()
    {
        yield break;
    }

    public override void SysLeave()
    {
        base.SysLeave();
        // Base leave runs first, then the scene-load handler is removed.
        UnLoadScene();
    }

    public override void SysLastLeave()
    {
        base.SysLastLeave();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // Advances the login flow once per system update, after the base update.
        UpdateLogin();
    }

    public override void OnStateChangeFinish()
    {
        base.OnStateChangeFinish();
    }
    #endregion 生命周期函数
}
