/*
 * Forwards rewarded-video requests to a TGSDKAD instance and turns the ad result events back into
 * a single bool callback. Init subscribes to the finish, fail and skip events and creates the SDK
 * wrapper. ShowAD stores the caller's callback, asks the SDK to play, and reports the start to
 * GameDataManager. The result arrives later as an event: finish gives true, fail or skip gives
 * false, and the stored callback is then cleared.
 */
using UnityEngine;

public class Advertising : UnitySingleton<Advertising>
{
    /// <summary>
    /// SDK实例
    /// </summary>
    private ADInterface m_adInstance;
	/// <summary>
	/// 是否观看完毕回调
	/// </summary>
    private System.Action<bool> m_onAdFinished;

    /// <summary>
    /// 添加监听函数
    /// </summary>
    private void AddEventListener()
    {
        GameSystem.EventMgr.AddListener(EEventType.OnAdFinished, OnAdFinished);
        GameSystem.EventMgr.AddListener(EEventType.OnAdFailed, OnAdFailed);
        // Skip is routed to the failure handler, so a skipped ad reports false to the caller.
        GameSystem.EventMgr.AddListener(EEventType.OnAdSkip, OnAdFailed);
    }
    private void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(EEventType.OnAdFinished, OnAdFinished);
        GameSystem.EventMgr.DetachListener(EEventType.OnAdFailed, OnAdFailed);
        GameSystem.EventMgr.DetachListener(EEventType.OnAdSkip, OnAdFailed);
    }
    private bool OnAdFailed(IEvent evt)
    {
        if (m_onAdFinished != null)
            m_onAdFinished(false);
        // Cleared after the call so each callback fires at most once; a later event with nothing
        // pending does nothing.
        m_onAdFinished = null;
        return false;
    }
    private bool OnAdFinished(IEvent evt)
    {
        if (m_onAdFinished != null)
            m_onAdFinished(true);
        m_onAdFinished = null;
        return false;
    }
    //-------------------------------------- Interface --------------------------------------
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        AddEventListener();
        Debugger.LogWarning("[devA]Advertising init: TGSDK");
        m_adInstance = new TGSDKAD();
        if (m_adInstance != null)
            m_adInstance.Init();
    }
    /// <summary>
    /// 显示视频
    /// </summary>
    /// <param name="onAdFinished"></param>
    public void ShowAD(AdScene adScene, System.Action<bool> onAdFinished = null, string reason = "")
    {
        m_onAdFinished = onAdFinished;
        if (m_adInstance != null)
        {
            m_onAdFinished = onAdFinished;
            m_adInstance.ShowAD(adScene);
        }
        UnitySingleton<GameDataManager>.Instance.AdBegin(reason);
    }
}
