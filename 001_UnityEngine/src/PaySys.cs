using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// State system that loads the Pay scene with the Net scene and keeps a reference to its UIPay.
/// </summary>
public class PaySys : GameSystem
{
	#region Constants
	/// <summary>
	/// 支付ui路径
	/// </summary>
	private const string m_uiPayPath = "Pay";
	/// <summary>
	/// 网络ui路径
	/// </summary>
	private const string m_uiNetPath = "Net";
	#endregion

	#region Values
	/// <summary>
	/// pay ui
	/// </summary>
	private UIPay m_uiPay;
	
	#endregion

	protected override SysEventData[] GetEventMap ()
	{
		return new SysEventData[] {

		};
	}

	/// <summary>
	/// 加载场景
	/// </summary>
	void LoadScene ()
	{
		// Single mode replaces the current scenes. Net is listed alongside so the network tips
		// come with this scene.
		Singleton<SceneController>.Instance.LoadLevel (m_uiPayPath, LoadSceneMode.Single, new List<string> { m_uiNetPath });
		// Stays subscribed until SysLeave; OnUILoaded filters loaded scenes by name.
		SceneManager.sceneLoaded += OnUILoaded;
	}

	/// <summary>
	/// 卸载场景
	/// </summary>
	void UnLoadScene ()
	{
		SceneManager.sceneLoaded -= OnUILoaded;
	}

	void OnUILoaded (Scene scene, LoadSceneMode sceneMode)
	{
		// The Net scene raises sceneLoaded too and is ignored here.
		if (scene.name == m_uiPayPath)
		{
			m_uiPay = GameObject.FindObjectOfType<UIPay> ();

		}
	}

	#region System State Implements
	/// <summary>
	/// 系统初始化
	/// </summary>
	public override void SysInitial ()
	{
		base.SysInitial ();

		//系统准备，不需要等待
		SysNeedReady = false;


	}

	/// <summary>
	/// 系统析构
	/// </summary>
	public override void SysFinalize ()
	{
		base.SysFinalize ();

	}

	/// <summary>
	/// 进入之前的准备
	/// </summary>
	public override IEnumerator SysReadyCo ()
	{
		yield return null;
	}

	/// <summary>
	/// 进入状态
	/// 这里可能需要等待
	/// </summary>
	public override bool SysEnter ()
	{
		LoadScene ();
		// Loading starts before base.SysEnter, whose result is returned unchanged.
		return base.SysEnter ();
	}

	/// <summary>
	/// 这里可能需要等待
	/// </summary>
	public override IEnumerator SysEnterCo ()
	{
		yield break;
	}

	/// <summary>
	/// 离开状态
	/// </summary>
	public override void SysLeave ()
	{
		base.SysLeave ();
		// Without this, OnUILoaded would keep running on later scene loads, and the next entry
		// would add a second handler.
		UnLoadScene ();
	}

	/// <summary>
	/// 离开状态，最后一个调用的方法
	/// </summary>
	public override void SysLastLeave ()
	{
		base.SysLastLeave ();
	}

	/// <summary>
	/// 系统更新
	/// </summary>
	public override void SysUpdate ()
	{
		base.SysUpdate ();
	}

	/// <summary>
	/// 切换状态完成
	/// </summary>
	public override void OnStateChangeFinish ()
	{
		base.OnStateChangeFinish ();
	}
	#endregion
}
