/*
 * Game system for the exchange shop state. Entering loads the decoration scene together with the
 * shop UI and tips scenes and subscribes to sceneLoaded, and leaving unsubscribes. When a scene
 * named after the shop UI path loads, it finds UIExchangeShop and raises the event that starts
 * decoration setup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExchangeShopSys : GameSystem
{
    private const string m_uiExchangeShopPath = "ExchangeShop";
    private const string m_decorationScencePath = "Decorations";
    private UIExchangeShop m_uiExchangeShop;

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[] {
        };
    }

    private void LoadScene()
    {
        Singleton<SceneController>.Instance.LoadLevel(m_decorationScencePath, LoadSceneMode.Single, new System.Collections.Generic.List<string> { m_uiExchangeShopPath, Singleton<CommonConstant>.Instance.TipsSceneName });

        // OnUILoaded runs for every scene loaded while subscribed, not only for the shop UI scene.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    private void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    private void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        if (scene.name == m_uiExchangeShopPath)
        {
            m_uiExchangeShop = FindObjectOfType<UIExchangeShop>();   
        }

        // m_uiExchangeShop is kept between calls, so once it is found, every later scene load
        // while subscribed raises the init event again.
        if (m_uiExchangeShop)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEvent.EGameEvent_InitDecorations));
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
