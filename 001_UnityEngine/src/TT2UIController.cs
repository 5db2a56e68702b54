/*
 * Holds references to the main HUD widgets and forwards show, hide and selection calls to them.
 * Selection calls go to both the unlock-waste and repair-building buttons. The harvest button
 * appears only once one-key harvest is open. The new-stage mask is created from a prefab each time
 * it is shown.
 */
using System;
using UnityEngine;

public class TT2UIController : UIBase, IInitSelf
{
	public UIChar m_char;

	public Follow3DUI m_follow3DUI;

	public Canvas m_mainCanvas;

	public RectTransform m_mainCanvasTf;

	public UIBusinessman m_businessman;

	public UIMapAreaMgr m_mapAreaMgr;

	public UIBottomController m_bottomController;

	public PopoutMgr m_popoutMgr;

	public TeacherMgr m_teacherMgr;

	public UIPopoutButton_Mission m_missionBtn;

	public ScreenBound m_sb;

	public UIUnlockWasteBtn m_unlockWasteBtn;

	public UIRepairBuildingBtn m_repairBuildingBtn;

	public UITrash m_trash;

	public UIButton_Harvest m_harvestBtn;

	public UIUnlockNewStage m_uiUnlockNewStage;

	public UIPeopleAndJobCount m_populationAndJobs;

	public UnityEngine.UI.Button m_buyDiamondBtn;

	public UnityEngine.UI.Button m_bagButton;

	public Transform m_newStageMaskParent;

	public UINewStageMask m_newStageMaskPrefab;

	/// <summary>
	/// The mask this controller currently tracks, or null; only ShowNewStageMask sets it.
	/// </summary>
	private UINewStageMask m_newStageMask;

	public void InitSelf()
	{
	}

	public void SelectBuilding(BuildingData_Base building)
	{
		if (this.m_unlockWasteBtn)
		{
			this.m_unlockWasteBtn.SelectBuilding(building);
			this.m_repairBuildingBtn.SelectBuilding(building);
		}
	}

	public void CancelSelectBuilding()
	{
		if (this.m_repairBuildingBtn)
		{
			this.m_unlockWasteBtn.CancelSelect();
			this.m_repairBuildingBtn.CancelSelect();
		}
	}

	public void ShowTrash()
	{
		this.m_trash.Show();
	}

	public void HideTrash()
	{
		this.m_trash.Hide();
	}

	public void ShowHarvest()
	{
		// Shown only once the one-key harvest function is open; HideHarvest hides it without that
		// check.
		if (this.m_harvestBtn && Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.OneKeyHarvest))
		{
			TT2Helper.SetGameObjectActive(this.m_harvestBtn.m_canvasGroup, true);
		}
	}

	public void HideHarvest()
	{
		if (this.m_harvestBtn)
		{
			TT2Helper.SetGameObjectActive(this.m_harvestBtn.m_canvasGroup, false);
		}
	}

	public void ShowUnlockStageButton()
	{
		this.m_uiUnlockNewStage.Show();
	}

	public void HideUnlockStageButton()
	{
		this.m_uiUnlockNewStage.Hide();
	}

	public void ShowNewStageMask(Action onShowed)
	{
		if (this.m_newStageMask)
		{
			// Destroying the tracked mask first keeps at most one of them alive at a time.
			UnityEngine.Object.Destroy(this.m_newStageMask.gameObject);
		}
		// A new instance is placed under m_newStageMaskParent, and onShowed is handed to its Show.
		this.m_newStageMask = (UnityEngine.Object.Instantiate(this.m_newStageMaskPrefab) as UINewStageMask);
		this.m_newStageMask.transform.SetParent(this.m_newStageMaskParent);
		this.m_newStageMask.Show(onShowed);
	}

	public void HideNewStageMask(Action onHided)
	{
		if (this.m_newStageMask)
		{
			this.m_newStageMask.Hide(onHided);
			// Cleared at once, so a later ShowNewStageMask creates a fresh mask and leaves this
			// one to finish its Hide and call onHided.
			this.m_newStageMask = null;
		}
	}
}
