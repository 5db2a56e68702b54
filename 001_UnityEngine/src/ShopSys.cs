/*
 * Game system that opens the shop. SysEnter makes sure a Purchaser component sits on this object,
 * then loads the Shop scene and subscribes to sceneLoaded. When that scene arrives and holds a
 * UIShop, a ShowShop event is raised. SysLeave removes the subscription, and SysInitial clears
 * SysNeedReady.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopSys : GameSystem
{
    const string m_uiShopPath = "Shop";
	UIShop m_uiShop;
	
	protected override SysEventData[] GetEventMap()
	{
		return new SysEventData[]
        {
		};
	}
	
	void LoadScene()
	{
        // The tips scene name goes in an extra list with the load request. The sceneLoaded
        // subscription is added after LoadLevel is called.
        Singleton<SceneController>.Instance.LoadLevel(m_uiShopPath, LoadSceneMode.Single
            , new List<string>() { Singleton<CommonConstant>.Instance.TipsSceneName });
        SceneManager.sceneLoaded += OnUILoaded;
	}
	
	void UnLoadScene()
	{
        SceneManager.sceneLoaded -= OnUILoaded;
	}
	
	void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
	{
		// sceneLoaded fires for every scene, so only the Shop scene is handled, and ShowShop is
		// raised only if a UIShop was found in it.
		if (scene.name == m_uiShopPath)
		{
            m_uiShop = FindObjectOfType<UIShop>();
            if (m_uiShop != null)
			{
				GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.ShowShop));
			}
		}
	}

    bool OnReqPay(IEvent evt)
    {
        return false;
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
		yield return null;;
	}
	
	public override bool SysEnter()
	{
		// The store (Purchaser) is set up once, the first time the shop opens.
		if (GetComponent<Purchaser>() == null)
		{
			gameObject.AddComponent<Purchaser>();
		}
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
