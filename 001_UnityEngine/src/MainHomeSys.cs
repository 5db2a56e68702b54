using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 主界面系统
/// </summary>
public class MainHomeSys : GameSystem
{
    /// <summary>
    /// 主界面场景地图文件路径
    /// </summary>
    const string m_uiMainHomeePath = "TT2Map";
    /// <summary>
    /// 主界面UI场景文件路径
    /// </summary>
    const string m_uiMainHomeUIPath = "MainHome_3";
    /// <summary>
    /// 主界面设置界面场景文件路径
    /// </summary>
    const string m_uiSettingPath = "Setting";
    /// <summary>
    /// 主界面显示网络连接界面场景文件路径
    /// </summary>
    const string m_uiNetPath = "Net";
    /// <summary>
    /// TT2启动控制器（负责创建主界面更高层级的界面）
    /// </summary>
    TT2AppController m_tt2Controller;

    /// <summary>
    /// Loads the save, signs in as a guest, then swaps to the four main home scenes.
    /// </summary>
    private void LoadScene()
    {
        Singleton<GameSaver>.Instance.Load();
        UnitySingleton<GameDataManager>.Instance.Account(null, "Guest", "Single", "");
        
        // Runs after the new scenes are active; it assumes a TT2AppController exists in them, or
        // InitRoot throws and the error is only logged.
        UnitySingleton<SceneChangeController>.Instance.m_loadSceneFinish = () =>
        {
            m_tt2Controller = FindObjectOfType<TT2AppController>();
            m_tt2Controller.InitRoot();
        };

        // TT2Map comes first, so it becomes the active scene.
        UnitySingleton<SceneChangeController>.Instance.StartChange(new List<string>() { m_uiMainHomeePath, m_uiMainHomeUIPath, m_uiSettingPath, m_uiNetPath});
    }

    #region 系统生命周期
    public override void SysInitial()
    {
        base.SysInitial();
        // With no preload step the system enters directly.
        SysNeedReady = false; //不做资源预加载，直接进入
        // The town's ad rewards (free diamonds, offline x2, lucky draw, businessman refresh) wait for the ad SDK's
        // results, which Advertising hears once it is initialised.
        UnitySingleton<Advertising>.Instance.Init();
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
        // The scene swap starts here and runs as a coroutine; entry returns before it finishes.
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
