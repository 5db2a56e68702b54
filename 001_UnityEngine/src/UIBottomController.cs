/*
 * Keeps the bottom bar in one mode at a time: icon bar, shop detail, building info or none.
 * SwitchUI holds the mode and shows or hides the icon bar and info panel to match. Unlocking a map
 * area hides both panels, and finishing that unlock or an environment unlock brings back the
 * icons. Selecting a non-wasteland building opens its info. InitSelf sets up the child panels and
 * then asks for the icon bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBottomController : UIBase, IInitSelf
{
	public UIBottomIcon m_uiBottomIcon;

	public UIBuildingShopRandomBuilding m_randomBuiding;

	public Popout_BuildingInfo m_info;

	public EUIBottomType m_bottomType;

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.SwitchBottomUI, new GameEventHandle(new Func<IEvent, bool>(this.SwitchBottomUI))),
			new SysEventData(EEventType.UnlockEnvFinish, new GameEventHandle(new Func<IEvent, bool>(this.UnlockEnvFinish))),
			new SysEventData(EEventType.UnlockMapAreaHideUI, new GameEventHandle(new Func<IEvent, bool>(this.UnlockMapArea))),
			new SysEventData(EEventType.UnlockMapAreaShowUI, new GameEventHandle(new Func<IEvent, bool>(this.UnlockAreaFinish)))
		};
	}

	/// <summary>
	/// Shows the animation now and starts a coroutine that plays it forward after the frame ends; a
	/// null or destroyed animation is ignored.
	/// </summary>
	public void PlayOpenFunctionAnim(DaldanexAnimation animation)
	{
		if (animation)
		{
			animation.Show();
			base.StartCoroutine(this.PlayForwardAnim(animation));
		}
	}

	private IEnumerator PlayForwardAnim(DaldanexAnimation animation)
	{
		yield return new WaitForEndOfFrame();
		// The animation can be destroyed during the wait, so it is checked again before it is
		// shown and played.
		if (animation != null)
		{
			animation.Show();
			animation.Play(DaldanexAnimation.PlayMode.Forward, null);
		}
		yield break;
	}

	private bool UnlockAreaFinish(IEvent evt)
	{
		this.SwitchUI(EUIBottomType.BottomIcon, null);
		return true;
	}

	private bool UnlockMapArea(IEvent evt)
	{
		this.SwitchUI(EUIBottomType.None, null);
		return true;
	}

	private bool SwitchBottomUI(IEvent evt)
	{
		// A direct cast, so any other event type throws an InvalidCastException here.
		SwitchBottomUI_HandlerEventArgs switchBottomUI_HandlerEventArgs = (SwitchBottomUI_HandlerEventArgs)evt;
		this.SwitchUI(switchBottomUI_HandlerEventArgs.m_type, null);
		return true;
	}

	private bool UnlockMapEnv(IEvent evt)
	{
		this.SwitchUI(EUIBottomType.None, null);
		return true;
	}

	private bool UnlockEnvFinish(IEvent evt)
	{
		this.SwitchUI(EUIBottomType.BottomIcon, null);
		return true;
	}

	public void SelectBuilding(BuildingData_Base building)
	{
		// A wasteland selection is treated like no selection and hides both panels.
		if (building == null || building.m_BUILDING_DATA.m_type == EBuildingType.Wasteland)
		{
			this.SwitchUI(EUIBottomType.None, null);
		}
		else
		{
			this.SwitchUI(EUIBottomType.Op, building);
		}
	}

	public void CancelSelectBuilding()
	{
		this.SwitchUI(EUIBottomType.BottomIcon, null);
	}

	public void InitSelf()
	{
		this.m_uiBottomIcon.InitSelf();
		this.m_randomBuiding.InitSelf();
		// If m_bottomType already holds BottomIcon, SwitchUI changes nothing and the panels keep
		// their scene state.
		this.SwitchUI(EUIBottomType.BottomIcon, null);
	}

	private void SwitchUI(EUIBottomType bottomUIType, BuildingData_Base building = null)
	{
		// Panels change only when the mode changes. Op is the exception: picking another building
		// while info is open re-shows the info for the new building.
		if (this.m_bottomType != bottomUIType)
		{
			this.m_bottomType = bottomUIType;
			switch (this.m_bottomType)
			{
			case EUIBottomType.BottomIcon:
				this.m_uiBottomIcon.Show(null);
				this.m_info.Hide(null);
				break;
			case EUIBottomType.BuildingShopDetail:
				this.m_uiBottomIcon.Hide(null);
				this.m_info.Hide(null);
				break;
			case EUIBottomType.Op:
				this.m_uiBottomIcon.Hide(null);
				this.m_info.Show(new BuildingInfo_Args(building));
				break;
			default:
				this.m_uiBottomIcon.Hide(null);
				this.m_info.Hide(null);
				break;
			}
		}
		else if (bottomUIType == EUIBottomType.Op)
		{
			this.m_info.Show(new BuildingInfo_Args(building));
		}
	}
}
