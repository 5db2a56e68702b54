/*
 * Runs the play session on the building map. InitSelf builds a MapData from the saved map record,
 * sets up the scene managers and the UI parts taken from TT2UIController, and starts two timers.
 * Each player action or bus event (cell clicks, digs, moves, swaps, sales, purchases, harvests,
 * skills) first asks MapData or a save-record system for the rule result, then shows it through
 * BuildingMgr.FillCell and the UI managers. Fill callbacks run DisposeFillRes, and nearly every
 * action ends in PlayerOperation. Selection state lives in m_buildingOperation and is mirrored to
 * several views, so select and cancel must update them together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩法控制功能
/// </summary>
public class TT2ControlCenter : UIBase, IInitSelf
{
	/// <summary>
	/// Static handle to the live controller. It is set inside InitSelf and stays null until that
	/// runs.
	/// </summary>
	public static TT2ControlCenter Instance;
	public MapData m_mapData;
	/// <summary>
	/// Holds the selection and move state for buildings. SelectBuilding, CancelSelectBuilding and
	/// the move methods read and change it, and EndMoveBuilding acts only while its State is Move.
	/// </summary>
	public BuildingOperation m_buildingOperation = new BuildingOperation();

	public BuildingOperation_SelectBuildingFx m_selectFxMgr;
	public BuildingMgr m_buildingMgr;
	public FloorMgr m_floorMgr;
	public UIPeopleMgr m_peopleMgr;
	public StageMgr m_stageMgr;
	public SceneCameraBase m_cam;
	public PermutationFxMgr m_combinationFxMgr;
	public TT2UIController m_uiController;
	/// <summary>
	/// InitSelf overwrites m_char through m_popoutMgr, and m_teacherMgr, with the references held
	/// by the UI controller.
	/// </summary>
	public UIChar m_char;
	public Follow3DUI m_follow3DUI;
	public UIBusinessman m_businessman;
	public UIMapAreaMgr m_uiMapAreaMgr;
	public UIBottomController m_bottomController;
	public PopoutMgr m_popoutMgr;
	public TeacherMgr m_teacherMgr;
	/// <summary>
	/// Fires the character event check after a configured delay. NewEventTimer replaces this timer,
	/// and its callback schedules the next one.
	/// </summary>
	CommonTimer m_eventTimer;
	/// <summary>
	/// Repeating timer created in InitSelf, with m_canCombinationInterval as its interval, that
	/// calls FindAndShowBuildingsCanCombine.
	/// </summary>
	CommonTimer m_canCombinationTimer;
	public int m_canCombinationInterval = 60;
	public AStarPeople m_aStarPeople;
	/// <summary>
	/// Queue of prefab IDs that had at least three combinable copies at the last scan, sorted
	/// highest building level first. FindAndShowBuildingsCanCombine takes entries from the front
	/// and refills the queue only once it is empty.
	/// </summary>
	List<int> m_needShowPrefabID = new List<int>();



	/// <summary>
	/// Advances the map data every frame once InitSelf has created it. Before that, the null check
	/// skips the tick.
	/// </summary>
	void Update()
	{
		if (m_mapData != null)
		{
			m_mapData.Update();
		}
	}

	public void InitSelf()
	{
		// Logs the entry counts of the TT2Helper tables before any other setup.
		Debugger.Log("[wei]TT2Helper.Permutations:{0}",TT2Helper.Permutations.Count);
		Debugger.Log("[wei]TT2Helper.MissionSeries:{0}",TT2Helper.MissionSeries.Count);
		Debugger.Log("[wei]TT2Helper.MissionKindIds:{0}",TT2Helper.MissionKindIds.Count);
		Debugger.Log("[wei]TT2Helper.MissionSortTypes:{0}",TT2Helper.MissionSortTypes.Count);
		Debugger.Log("[wei]TT2Helper.BusinessmanSeriesIds:{0}",TT2Helper.BusinessmanSeriesIds.Count);
		Debugger.Log("[wei]TT2Helper.BuildingSeriesIds:{0}",TT2Helper.BuildingSeriesIds.Count);
		Debugger.Log("[wei]TT2Helper.EquipmentIds:{0}",TT2Helper.EquipmentIds.Count);
		Debugger.Log("[wei]TT2Helper.GetUnlockMissionTypes:{0}",TT2Helper.GetUnlockMissionTypes.Count);


		// Instance and the UI controller are set first because later init calls and event handlers
		// reach them.
		Instance = this;
		m_uiController = FindObjectOfType<TT2UIController>();
		// MapData wraps the saved map record. It must be initialized before the stage, building,
		// floor and people managers, which build their views from it.
		m_mapData = new MapData(Singleton<GameSaver>.Instance.Recoder.m_map);
		m_mapData.InitSelf();
		m_stageMgr.InitSelf();
		m_buildingMgr.InitSelf();
		m_floorMgr.InitSelf();
		m_peopleMgr.InitSelf();
		// Assigns people to work and raises UpdatePeopleCount, which needs the people manager to
		// exist first.
		UpdatePeopleRelate();
		m_cam.SetCamera();
		m_combinationFxMgr.InitSelf();
		// Each UI part is taken from the controller's own field and then initialized, so these
		// fields point at the controller's objects.
		if (m_uiController != null)
		{
			m_uiController.InitSelf();
			m_char = m_uiController.m_char;
			m_char.InitSelf();
			m_follow3DUI = m_uiController.m_follow3DUI;
			m_follow3DUI.InitSelf();
			m_businessman = m_uiController.m_businessman;
			m_businessman.InitSelf();
			m_uiMapAreaMgr = m_uiController.m_mapAreaMgr;
			m_uiMapAreaMgr.InitSelf();
			m_bottomController = m_uiController.m_bottomController;
			m_bottomController.InitSelf();
			m_popoutMgr	= m_uiController.m_popoutMgr;
			m_popoutMgr.InitSelf();
		}

		// Starts the character event timer, which schedules itself again each time it fires.
		NewEventTimer();
		// A non-empty offline item list in the save opens the offline reward popout.
		if (Singleton<GameSaver>.Instance.Recoder.m_map.m_offlineItem.Count > 0)
		{
			GameSystem.EventMgr.TriggerEvent(new ShowPopout_HandlerEventArgs(EPopoutType.OfflineReward));
		}
		
		// The callback reads m_teacherMgr, which is assigned a few lines below, and does nothing
		// while a tutorial runs. hasPending is taken before the first call: if pending IDs existed
		// and none produced a hint, the queue may have been drained, so a second call can rescan
		// the map for new candidates.
		m_canCombinationTimer = new CommonTimer((x) =>
		{
			if(m_teacherMgr.IsTeaching)return;
			var hasPending = m_needShowPrefabID.Count > 0;
			if (!FindAndShowBuildingsCanCombine())
			{
				if (hasPending)
				{
					FindAndShowBuildingsCanCombine();
				}
			}
		})
		{
			m_interval = m_canCombinationInterval,
		};
		// The tutorial manager comes from the UI controller. It is initialized before the tutorial
		// condition singleton, the mission button and the stage-unlock button state are set.
		m_teacherMgr = m_uiController.m_teacherMgr;
		m_teacherMgr.InitSelf();
		UnitySingleton<TeacherConditionMrg>.Instance.InitSelf();
		m_uiController.m_missionBtn.InitSelf();
		// The unlock-stage button shows whether the map data currently allows a new stage.
		// DigFinish repeats the same check.
		if (m_mapData.CanUnlockStage())
		{
			m_uiController.ShowUnlockStageButton();
		}
		else
		{
			m_uiController.HideUnlockStageButton();
		}
	}

	/// <summary>
	/// Switches to the next stage. The current state is saved to memory and the old MapData is torn
	/// down before the record advances; then a new MapData is built from the advanced record. Scene
	/// rebuilding happens inside the mask callback, and UnlockStageFinished fires only after the
	/// mask hides, which makes OnUnlockStageFinished reset the camera.
	/// </summary>
	public void UnlockNewStage()
	{
		m_uiController.HideUnlockStageButton();
		Singleton<GameSaver>.Instance.SaveToMemory();
		m_mapData.OnDestroy();
		Singleton<GameSaver>.Instance.Recoder.m_map.UnlockNewStage();
		m_mapData = new MapData(Singleton<GameSaver>.Instance.Recoder.m_map);
		m_mapData.InitSelf();
		// Reports the stage ID read from the record after the unlock, so it is the new stage.
		UnitySingleton<GameDataManager>.Instance.OnUnlockStage(Singleton<GameSaver>.Instance.Recoder.m_map.m_stage.m_stageID);
		m_uiController.ShowNewStageMask(() =>
		{
			m_stageMgr.CreateStage();
			m_uiMapAreaMgr.UpdateAreaBtn();
			m_buildingMgr.InitSelf();
			m_floorMgr.InitSelf();
			UpdatePeopleRelate();
			m_combinationFxMgr.InitSelf();
			m_uiController.HideNewStageMask(() =>
			{
				GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UnlockStageFinished));
			});
		});
	}

	/// <summary>
	/// Shows a hint on three buildings of one prefab that can be combined and returns true. Returns
	/// false when no queued prefab still has three copies. An empty queue is first refilled with
	/// each combinable prefab that has at least three copies on the map, sorted by building level
	/// descending: levels 2, 5 and 3 become 5, 3, 2.
	/// </summary>
	bool FindAndShowBuildingsCanCombine()
	{
		if (m_needShowPrefabID.Count == 0)
		{
			foreach(var building in m_mapData.m_buildingDatas)
			{
				// The Contains check keeps a prefab from being queued once per copy.
				if (!m_needShowPrefabID.Contains(building.m_BUILDING_DATA.m_prefabId) &&
				    building.m_BUILDING_DATA.m_canCombination)
				{
					if (m_mapData.m_buildingDatas.FindAll(y =>
						    y.m_BUILDING_DATA.m_prefabId ==
						    building.m_BUILDING_DATA.m_prefabId)
					    .Count >= 3)
					{
						m_needShowPrefabID.Add(building.m_BUILDING_DATA.m_prefabId);
					}
				}
			}
			m_needShowPrefabID.Sort((left, right) => -TT2Helper.GetBuildingLevel(left).CompareTo(TT2Helper.GetBuildingLevel(right)));
		}

		// Each pass takes the front entry off the queue and counts its copies again, since
		// buildings may have changed since the scan.
		for (var i = 0; i < m_needShowPrefabID.Count; i++)
		{
			var prefabID = m_needShowPrefabID[0];
			m_needShowPrefabID.RemoveAt(0);
			var l = m_mapData.m_buildingDatas.FindAll(y =>
				y.m_BUILDING_DATA.m_prefabId == prefabID
			);
			if (l.Count >= 3)
			{
				// Three different buildings are picked at random. Removing each pick from l stops
				// the next pick from repeating it, and l starts with at least three entries, so
				// every pick finds one.
				for (var j = 0; j < 3; j++)
				{
					var index = Random.Range(0, l.Count);
					var fx = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Synthesis_Hint);
					if (fx != null)
					{
						fx.transform.localPosition = l[index].m_pos.m_localPosition;
						var stars = fx.GetComponent<ParticleSystem>();
						stars.Play();
						var lt = stars.main.duration;
						// The hint effect goes back to ObjectManager once its particle duration
						// has elapsed.
						new CommonTimer(lt, null, false, () =>
						{
							UnitySingleton<ObjectManager>.Instance.ReleaseObject(fx, 3);
						});
					}
					l.RemoveAt(index);
				}
				// Only one prefab is hinted per call: the event carries its ID and the method
				// returns.
				GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.OnBuildingPromotingHintComes, prefabID));
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Maps each bus event type to its handler in this class.
	/// </summary>
	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.ClickCell, ClickCell),
			new SysEventData(EEventType.DigFinish, DigFinish),
			new SysEventData(EEventType.UpgradeCardBuilding, UpgradeBuffBuilding),
			new SysEventData(EEventType.NewDayStart, NewDayStart),
			new SysEventData(EEventType.UnlockMapArea, UnlockMapArea),
			new SysEventData(EEventType.HarvestBuilding, HarvestBuilding),
			new SysEventData(EEventType.CharAddExp, CharAddExp),
			new SysEventData(EEventType.CharLevelUp, CharLevelUp),
			new SysEventData(EEventType.OpenNewFunc, OpenNewFunc),
			new SysEventData(EEventType.UnlockStageFinished, OnUnlockStageFinished),
		};
	}

	private bool OnUnlockStageFinished(IEvent evt)
	{
		m_cam.SetCamera();
		return false;
	}

	private bool CharLevelUp(IEvent evt)
	{
		PlayerOperation(EPlayerOperationType.CharLevelUp);
		return true;
	}

	private bool CharAddExp(IEvent evt)
	{
		PlayerOperation(EPlayerOperationType.CharAddExp);
		return true;
	}

	/// <summary>
	/// Unlocks the area in the map data first. BuildingMgr then refreshes using the current and
	/// next area IDs, read from the saved record after that unlock.
	/// </summary>
	bool UnlockMapArea(IEvent evt)
	{
		UnlockArea_HandleEventArgs args = ((UnlockArea_HandleEventArgs)evt);
		m_mapData.UnlockMapArea(args.m_newAreaId);
		m_buildingMgr.UnlockMapArea(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_currentId,
			Singleton<GameSaver>.Instance.Recoder.m_map.m_area.GetNextAreaId());
		return true;
	}

	bool OpenNewFunc(IEvent evt)
	{
		OpenNewFuncArgs args = evt as OpenNewFuncArgs;
		PlayerOperation(EPlayerOperationType.OpenNewFunc,(int)args.m_type);
		return true;
	}

	/// <summary>
	/// Applies the new-day obstacle changes. Upgraded obstacles are refilled before new ones. Only
	/// one sound plays, and the upgrade sound wins when both lists are non-empty.
	/// </summary>
	bool NewDayStart(IEvent evt)
	{
		NewDayRes res = m_mapData.NewDayStart();
		if (res.m_obsUpgrade.Count > 0)
		{
			foreach(var item in res.m_obsUpgrade)
			{
				m_buildingMgr.FillCell(item);
			}
		}

		if (res.m_newObs.Count > 0)
		{
			foreach (var item in res.m_newObs)
			{
				m_buildingMgr.FillCell(item);
			}
		}
		if (res.m_obsUpgrade.Count > 0)
		{
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Obstacle_Upgrade);
		}
		else if ( res.m_newObs.Count > 0)
		{
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Obstacle_Show);
		}
		return true;
	}

	/// <summary>
	/// Harvests one building. The item is credited and reported only when present with a positive
	/// count. Experience is credited as item 220002. The harvest sound plays even when nothing was
	/// gained.
	/// </summary>
	bool HarvestBuilding(IEvent args)
	{
		HarvestBuilding_HandlerEventArgs e = (HarvestBuilding_HandlerEventArgs)args;
		HarvestRes res = m_mapData.HarvestBuilding(e.m_data);
		if(res.m_harvestItem != null && res.m_harvestItem.m_count > 0)
		{
			Singleton<GameSaver>.Instance.AddItem(res.m_harvestItem);
			PlayerOperation(EPlayerOperationType.Harvest,res.m_harvestItem.m_id,res.m_harvestItem.m_count);
		}
		if(res.m_exp.m_count > 0)
		{
			Singleton<GameSaver>.Instance.AddItem(220002, res.m_exp.m_count, true);
		}
		UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Harvest);
		return true;
	}

	/// <summary>
	/// Credits every result returned by MapData the same way HarvestBuilding does, with a single
	/// harvest sound for the whole batch.
	/// </summary>
	public void HarvestAllBuilding()
	{
		List<HarvestRes> res = m_mapData.HarvestAllBuilding();
		foreach(var item in res)
		{
			if(item.m_harvestItem != null && item.m_harvestItem.m_count > 0)
			{
				Singleton<GameSaver>.Instance.AddItem(item.m_harvestItem);
				PlayerOperation(EPlayerOperationType.Harvest, item.m_harvestItem.m_id, item.m_harvestItem.m_count);
			}
			if(item.m_exp.m_count > 0)
			{
				Singleton<GameSaver>.Instance.AddItem(220002, item.m_exp.m_count, true);
			}
		}
		UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Harvest);
	}

	/// <summary>
	/// Starts digging a wasteland cell. Returns false, with no other effect, if MapData refuses. On
	/// success it reports the action, clears the selection and refreshes the cell's floating icon.
	/// </summary>
	public bool UnlockWasteland(CellPosition pos)
	{
		if (!m_mapData.UnlockObsolete(pos))
		{
			return false;
		}
		BuildingData_Base data = m_mapData.GetBuildingData(pos);
		PlayerOperation(EPlayerOperationType.UnlockWasteland);

		CancelSelectBuilding();
		m_follow3DUI.UpdateIcon(data);
		UnitySingleton<TeacherConditionMrg>.Instance.OnStartDigUp();
		return true;
	}
	
	/// <summary>
	/// Finishes a dig. Experience is credited and flown from the cell, then the cell is refilled.
	/// The PlayerOperation report waits for the fill callback, so it follows DisposeFillRes. The
	/// neighbours, area buttons and stage-unlock button are refreshed after the fill starts.
	/// </summary>
	bool DigFinish(IEvent args)
	{
		var e = args as DigFinish_HandlerEventArgs;
		DigFinishRes res = m_mapData.DigFinish(e.m_cell.m_pos);
		if (!res.m_res)
		{
			return false;
		}
		CancelSelectBuilding();
		int exp = res.m_exp;
		if (exp > 0)
		{
			Singleton<GameSaver>.Instance.AddItem(220002, exp, true);
			GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(e.m_cell.m_pos.m_localPosition,e.m_cell, new ItemData(220002, exp), EAddItemType.building));
		}

		m_buildingMgr.FillCell(res.m_res1, () =>
		{
			DisposeFillRes(res.m_res1);
			PlayerOperation(EPlayerOperationType.DigFinishWasteland);
		});
		UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.DigWasteland);
		m_follow3DUI.UpdateIcon(res.m_res1.m_clickBuilding);

		m_buildingMgr.DigFinishRefreshAroundBuilding(res.m_res1.m_clickBuilding);
		
		m_uiMapAreaMgr.UpdateAreaBtn();
		if (m_mapData.CanUnlockStage())
		{
			m_uiController.ShowUnlockStageButton();
		}
		else
		{
			m_uiController.HideUnlockStageButton();
		}
		return true;
	}
	
	/// <summary>
	/// Restarts the character event timer, stopping any old one so only one runs. Its delay comes
	/// from a server constant entry. When it fires, it creates a character event unless that popout
	/// is open or a tutorial runs, then calls NewEventTimer again, so the checks repeat.
	/// </summary>
	public void NewEventTimer()
	{
		if (m_eventTimer != null)
		{
			m_eventTimer.Stop();
		}

		m_eventTimer = new CommonTimer((float)DICT_SERVER_CONSTANT.Para[13].VALUE1, null, false, () =>
		{
			if (!m_uiController.m_popoutMgr.PopoutIsShowing(EPopoutType.CharRandomEvent) && !m_teacherMgr.IsTeaching)
			{
				Debugger.Log("[wei]检查角色特殊事件");
				Singleton<GameSaver>.Instance.Recoder.m_charEvent.CreateNewCharEvent(0);
			}
			NewEventTimer();
		});
	}

	void UpdatePeopleRelate()
	{
		PeopleSignWork();
		GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdatePeopleCount));
	}

	public void PeopleSignWork()
	{
		m_peopleMgr.PeopleSignWork();
	}
	
	/// <summary>
	/// Routes a cell click. Clicks are ignored while an area unlock is in progress. During a
	/// tutorial that is not a teacher mission, a one-value POSITION blocks every click. Otherwise
	/// only a click on the tutorial's cell, with one of the listed TYPE values, gets through. The
	/// building type then chooses between select, cancel, an info popup or a dialog.
	/// </summary>
	bool ClickCell(IEvent args)
	{
		ClickCell_HandlerEventArgs e = (ClickCell_HandlerEventArgs)args;
		if (m_uiController.m_mapAreaMgr.m_isUnlockingArea)
		{
			return true;
		}

		if (!m_teacherMgr.IsTeacherMission && m_teacherMgr.IsTeaching)
		{
			if (m_teacherMgr.m_TEACHER.POSITION.Length == 1)
			{
				return true;
			}
			else if (!TT2Helper.EqualsPos(e.m_pos, m_teacherMgr.m_TEACHER.POSITION[0], m_teacherMgr.m_TEACHER.POSITION[1])||
			         (m_teacherMgr.m_TEACHER.TYPE!=4 && m_teacherMgr.m_TEACHER.TYPE!= 6 && m_teacherMgr.m_TEACHER.TYPE!= 25&&m_teacherMgr.m_TEACHER.TYPE!= 10))
			{
				return true;
			}
		}

		BuildingData_Base buildingData = m_mapData.GetBuildingData(e.m_pos);
		// Skill buildings in a locked area show a dialog with the unlock people count. Locked or
		// repairing ones clear the selection instead of being selected.
		switch (buildingData.m_BUILDING_DATA.m_type)
		{
		case EBuildingType.Skill:
			BuildingData_Skill skillData = buildingData as BuildingData_Skill;
			if (!TT2Helper.AreaIsUnlock(skillData.m_pos.areaId))
			{
				int count = Singleton<GameSaver>.Instance.Recoder.m_map.m_area.GetUnlockPeopleCount();
				string str = string.Format("总人数达到{0},可以修复{1}", count, buildingData.m_BUILDING_DATA.m_prefabName);
				GameSystem.EventMgr.TriggerEvent(new ShowAskDialog_HandlerEventArgs(new ShowAskDialog_HandlerEventArgs.DialogData()
				{
					m_content = str,
				}, false));
			}
			else if (skillData.m_stateMgr.State == ESkillBuildingState.Lock || skillData.m_stateMgr.State == ESkillBuildingState.Repair)
			{
				CancelSelectBuilding();
			}
			else
			{
				SelectBuilding(buildingData);
			}
			break;
		case EBuildingType.Wasteland:
			if(TT2Helper.AreaIsUnlock(buildingData.m_pos.areaId))
			{
				SelectBuilding(buildingData);
			}
			else
			{
				CancelSelectBuilding();
			}
			break;
		case EBuildingType.Space:
			CancelSelectBuilding();
			break;
		// Obstacles open their info popup and leave the current selection as it is.
		case EBuildingType.Obstacle:
			BuildingData_Obstacle obs = buildingData as BuildingData_Obstacle;
			if (obs != null)
			{
				GameSystem.EventMgr.TriggerEvent(new ShowObstacleInfo_HandlerEventArgs(obs));
			}
			break;
		default:
			SelectBuilding(buildingData);
			break;
		}
		// Every click that passes the guards is reported with its position.
		PlayerOperation(EPlayerOperationType.ClickCell,0,0,e.m_pos);
		return true;
	}

	/// <summary>
	/// Applies the outcome chosen by m_buildingOperation.ClickBuilding to all selection views. A
	/// new selection and a repeat selection differ only in the follow UI and effect calls, and both
	/// hide the businessman panel.
	/// </summary>
	void SelectBuilding(BuildingData_Base building)
	{
		ClickBuildingRes res = m_buildingOperation.ClickBuilding(building);
		switch (res.m_resType)
		{
		case EClickBuildingResType.CancelSelect:
			CancelSelectBuilding();
			break;
		case EClickBuildingResType.SelectNewBuilding:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Building_Select);
			m_bottomController.SelectBuilding(res.m_select);
			m_follow3DUI.SelectBuilding(res);
			m_selectFxMgr.SelectBuilding(res);
			m_buildingMgr.SelectBuilding(res.m_select);
			m_uiController.SelectBuilding(res.m_select);
			HideBusinessman();
			break;
		case EClickBuildingResType.ReSelectBuilding:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Building_Select);
			m_bottomController.SelectBuilding(res.m_select);
			m_follow3DUI.ReselectBuilding(res);
			m_selectFxMgr.ReSelectBuilding(res);
			m_buildingMgr.SelectBuilding(res.m_select);
			m_uiController.SelectBuilding(res.m_select);
			HideBusinessman();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Clears the selection state and every view that SelectBuilding updates, so they stay in step.
	/// </summary>
	public void CancelSelectBuilding()
	{
		m_buildingOperation.CancelSelectBuilding();
		m_bottomController.CancelSelectBuilding();
		m_follow3DUI.CancelSelectBuilding();
		m_selectFxMgr.CancelSelect();
		m_buildingMgr.CancelSelectBuilding();
		m_uiController.CancelSelectBuilding();
	}

	/// <summary>
	/// Works on movable buildings only. The selection is cleared first so no selection carries into
	/// move mode, and the trash target is shown for the move.
	/// </summary>
	public void StartMoveBuilding(BuildingData_Base building)
	{
		if (building == null || !building.CanMove)
		{
			return;
		}
		CancelSelectBuilding();
		m_follow3DUI.StartMove(building);
		m_buildingOperation.StartMoveBuilding(building);
		m_buildingMgr.StartMoveBuilding(building);
		m_uiController.ShowTrash();
	}

	/// <summary>
	/// Does nothing unless a move is in progress, so a second call has no effect.
	/// </summary>
	public void EndMoveBuilding()
	{
		if(m_buildingOperation.State == EBuildingOperationState.Move)
		{
			m_follow3DUI.EndMove();
			m_buildingOperation.EndMoveBuilding();
			m_buildingMgr.EndMoveBuilding();
			m_uiController.HideTrash();
		}
	}

	/// <summary>
	/// Moves a building onto an empty Space cell. A null argument or a non-Space target shows a
	/// failure tip, the same cell returns silently, and a MapData refusal is reported as
	/// CancelMoveBuilding. On success the save is written before the views update. A running TYPE
	/// 35 tutorial step ends now, and its NEXT_ID starts only after the fill callback.
	/// </summary>
	public void MoveBuilding(BuildingData_Base oldBuilding, BuildingData_Base clickBuilding)
	{
		
		if (oldBuilding == null || clickBuilding == null || clickBuilding.m_BUILDING_DATA.m_type != EBuildingType.Space)
		{
			TT2Helper.ShowTips("移动失败");
			return;
		}

		if (TT2Helper.EqualsPos(oldBuilding.m_pos, clickBuilding.m_pos))
		{
			return;
		}
		MoveBuildingRes res = m_mapData.MoveBuilding(oldBuilding, clickBuilding);
		if (!res.m_res)
		{
			PlayerOperation(EPlayerOperationType.CancelMoveBuilding, 0, 0);
			return;
		}
		
		Singleton<GameSaver>.Instance.SaveToMemory();
		PlayerOperation(EPlayerOperationType.MoveBuilding,0,0,clickBuilding.m_pos);
		int nextTeacherID = 0;
		if(m_teacherMgr.IsTeaching && m_teacherMgr.m_TEACHER.TYPE==35)
		{
			nextTeacherID = m_teacherMgr.m_TEACHER.NEXT_ID;
			m_teacherMgr.EndTeacher();
		}
		m_buildingMgr.FillCell(res.m_oldBuildingRes);
		m_buildingMgr.FillCell(res.m_newBuildingRes, () =>
		{
			DisposeFillRes(res.m_oldBuildingRes);
			DisposeFillRes(res.m_newBuildingRes);
			if (nextTeacherID != 0)
			{
				m_teacherMgr.StartTeacher(nextTeacherID);
			}
		});
		UpdatePeopleRelate();
		m_combinationFxMgr.UpdateAllBuilding();
	}

	/// <summary>
	/// Swaps two movable buildings. The bottom UI switches back to icons before the checks, so this
	/// happens even when the swap fails. Both cells are refilled, and the follow-up work waits for
	/// the second fill's callback.
	/// </summary>
	public void ExchangeBuilding(BuildingData_Base oldBuilding, BuildingData_Base clickBuilding)
	{
		GameSystem.EventMgr.TriggerEvent(new SwitchBottomUI_HandlerEventArgs(EUIBottomType.BottomIcon));
		if (oldBuilding == null || !oldBuilding.CanMove || clickBuilding == null || !clickBuilding.CanMove)
		{
			TT2Helper.ShowTips("交换失败");
			return;
		}

		ExchangeBuildingRes res = m_mapData.ExchangeBuilding(oldBuilding, clickBuilding);
		if (!res.m_res)
		{
			return;
		}
		Singleton<GameSaver>.Instance.SaveToMemory();
		m_buildingMgr.FillCell(res.m_res1);
		m_buildingMgr.FillCell(res.m_res2, () =>
		{
			DisposeFillRes(res.m_res1);
			DisposeFillRes(res.m_res2);
			PlayerOperation(EPlayerOperationType.ExchangeBuilding);
		});
		UpdatePeopleRelate();
		m_combinationFxMgr.UpdateAllBuilding();
	}

	/// <summary>
	/// Sells the building at its cell and credits the money only when the result carries it. The
	/// selection is cleared and people are reassigned after the fill starts, and the map is saved
	/// to memory.
	/// </summary>
	public void SellBuilding(BuildingData_Base building)
	{
		SellBuildingRes res = m_mapData.SellBuilding(building.m_pos);
		if (!res.m_res)
		{
			return;
		}
		if (res.m_sellMoney != null)
		{
			Singleton<GameSaver>.Instance.AddItem(res.m_sellMoney.m_id, res.m_sellMoney.m_count, true);
		}
		m_buildingMgr.FillCell(res.m_res1, () =>
		{
			DisposeFillRes(res.m_res1);
			PlayerOperation(EPlayerOperationType.SellBuilding);
		});
		UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.SellBuilding);
		m_combinationFxMgr.UpdateAllBuilding();
		Singleton<GameSaver>.Instance.SaveToMemory();
		GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(building.m_pos.m_localPosition, building, res.m_sellMoney,EAddItemType.building));
		CancelSelectBuilding();
		UpdatePeopleRelate();
	}
	
	/// <summary>
	/// Refills each cell changed by the buff upgrade. Here DisposeFillRes runs right after each
	/// FillCell rather than in a callback.
	/// </summary>
	bool UpgradeBuffBuilding(IEvent args)
	{
		var res = m_mapData.UpgradeBuffBuilding();
		foreach (var clickRes in res)
		{
			m_buildingMgr.FillCell(clickRes);
			DisposeFillRes(clickRes);
		}

		m_combinationFxMgr.UpdateAllBuilding();
		return true;
	}

	/// <summary>
	/// Buys a shop card for a cell. CanBuyBuilding is checked, then BuyBuilding runs; on success
	/// the price is shown being taken at the cell, the card is stored as last bought, the building
	/// is placed, and the card's price is updated. Returns false when either shop call fails.
	/// </summary>
	public bool BuyBuilding(ObjBuildingCard objBuildingCard, CellPosition pos)
	{
		ShopBuyItemRes shopBuyItemData = new ShopBuyItemRes
		{
			m_res = false,
			m_reduceItem = objBuildingCard.m_price
		};

		if (!Singleton<GameSaver>.Instance.Recoder.m_buildingShop.CanBuyBuilding(objBuildingCard))
		{
			return false;
		}
		shopBuyItemData.m_res = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.BuyBuilding(objBuildingCard);
		if (shopBuyItemData.m_res)
		{
			GameSystem.EventMgr.TriggerEvent(new ReduceItem_HandlerEventArgs(pos, new ItemData(shopBuyItemData.m_reduceItem)));
			
			var nextObjBuildingCard = objBuildingCard;
			Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_lastBuyBuilding = nextObjBuildingCard;
			BuyBuildingSuccess(objBuildingCard.m_buildingID, pos);
			if (Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_lastBuyBuilding != null)
			{
				Singleton<GameSaver>.Instance.Recoder.m_buildingShop.UpdateBuildingPrice(Singleton<GameSaver>.Instance.Recoder.m_buildingShop.m_lastBuyBuilding);
			}

			return true;
		}
		return false;
	}

	/// <summary>
	/// Places a bought building. A positive UIGM_HighLevelBuilding.m_nextBuildingId replaces the
	/// requested ID. The build count added is level minus 3, clamped to at least 1: level 5 adds 2,
	/// and level 2 gives -1, so it adds 1.
	/// </summary>
	public void BuyBuildingSuccess(int buildingId, CellPosition pos)
	{
		if (UIGM_HighLevelBuilding.m_nextBuildingId > 0)
		{
			buildingId = UIGM_HighLevelBuilding.m_nextBuildingId;
		}

		ClickRes res = m_mapData.BuyBuilding(pos, buildingId);
		Singleton<GameSaver>.Instance.SaveToMemory();
		if (res.m_res)
		{
			Singleton<GameSaver>.Instance.Recoder.m_map.m_buildCountRecoder.AddBuildingCount(buildingId, Mathf.Clamp(TT2Helper.GetBuildingLevel(buildingId)-3,1,int.MaxValue));
			PlayerOperation(EPlayerOperationType.BuyBuilding,res.m_initBuildingId,1,res.m_clickPos);

			
			// Same tutorial hand-off as MoveBuilding, here for TYPE 27.
			int nextTeacherID = 0;
			if (m_teacherMgr.IsTeaching && m_teacherMgr.m_TEACHER.TYPE == 27)
			{
				nextTeacherID = m_teacherMgr.m_TEACHER.NEXT_ID;
				m_teacherMgr.EndTeacher();
			}
			m_buildingMgr.FillCell(res, () =>
			{
				DisposeFillRes(res);
				if (nextTeacherID != 0)
				{
					m_teacherMgr.StartTeacher(nextTeacherID);
				}
			});
			UpdatePeopleRelate();
			m_combinationFxMgr.UpdateAllBuilding();
			ItemDataHelper.AddItem(Singleton<GameSaver>.Instance.Recoder.m_systemValue.m_buyBuildings, res.m_initBuildingId, 1);
			ItemData item = null;
			UIItemFly_HandlerEventArgs evt = null;
			// Factories fly their maximum worker count from the cell, and houses fly their
			// m_combinationCount. Other types fly nothing.
			switch (res.m_clickBuilding.m_BUILDING_DATA.m_type)
			{
			case EBuildingType.Factory:
				BuildingData_Factory factory = res.m_clickBuilding as BuildingData_Factory;
				item= new ItemData(5010005, factory.m_workPeople.m_maxPeopleCount);
				evt = new UIItemFly_HandlerEventArgs(res.m_clickBuilding.m_pos.m_localPosition, res.m_clickBuilding,item, EAddItemType.job);
				break;
			case EBuildingType.House:
				item= new ItemData(5010001, res.m_clickBuilding.m_combinationCount);
				evt = new UIItemFly_HandlerEventArgs(res.m_clickBuilding.m_pos.m_localPosition, res.m_clickBuilding,item, EAddItemType.people);
				break;
			}
			
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.BuyBuildingSuccess);
			if (evt != null)
			{
				GameSystem.EventMgr.TriggerEvent(evt);
			}
		}
		
		
	}

	/// <summary>
	/// Removes an obstacle and refills its cell. The report waits for the fill callback.
	/// </summary>
	public void RemoveObstacle(BuildingData_Obstacle obs)
	{
		ClickRes res = m_mapData.RemoveObstacle(obs);
		m_buildingMgr.FillCell(res, () =>
		{
			DisposeFillRes(res);
			PlayerOperation(EPlayerOperationType.RemoveObstacle);
		});
		UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Obstacle_Remove);
		m_combinationFxMgr.UpdateAllBuilding();
	}

	/// <summary>
	/// Follow-up for a finished cell fill. It reports every combination ID and rechecks equipment
	/// unlocks when a new building series appeared. For a newly unlocked building ID it reports the
	/// unlock, notifies the tutorial conditions and plays the unlock sound.
	/// </summary>
	void DisposeFillRes(ClickRes res)
	{
		if (res.Combinate)
		{
			foreach(var id in res.m_combinateId)
			{
				PlayerOperation(EPlayerOperationType.CombinateBuilding, id);
			}
		}
		if (res.addNewBuildingRes.m_newBuildingSeriesId)
		{
			Singleton<GameSaver>.Instance.Recoder.m_researchSys.CheckUnlockEquipment();
		}

		if (res.addNewBuildingRes.m_newBuildingId)
		{
			PlayerOperation(EPlayerOperationType.UnlockBuildingId, res.m_lastBuildingId);
			UnitySingleton<TeacherConditionMrg>.Instance.OnUnlockBuilding(res.addNewBuildingRes.m_buildingId);
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Building_Unlock);
		}
	}

	/// <summary>
	/// Completes an order through the businessman system. Only a successful result is reported, but
	/// the businessman view receives the result either way.
	/// </summary>
	public BusinessmanMgr_CompleteOrderRes CompleteOrder(int gridId, int orderId)
	{
		BusinessmanMgr_CompleteOrderRes res = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.CompleteOrder(gridId, orderId);
		if (res.m_completeOrderRes)
		{
			PlayerOperation(EPlayerOperationType.CompleteOrder);
		}
		m_businessman.CompleteOrder(res);
		return res;
	}

	public void HideBusinessman()
	{
		m_businessman.HideBusinessman();
	}

	/// <summary>
	/// Asks the saved area record to unlock the next area with the current people count. The result
	/// is only returned here.
	/// </summary>
	public UnlockMapAreaRes UnlockMapArea()
	{
		var res = Singleton<GameSaver>.Instance.Recoder.m_map.m_area.UnlockMapArea(m_peopleMgr.m_peopleCount);
		return res;
	}

	/// <summary>
	/// Central report for player actions, in this order: MapData gets a chance at equipment
	/// upgrades, the save record logs the action, the tutorial manager checks mission progress when
	/// it exists, then a sound plays. count defaults to 1 and pos to null.
	/// </summary>
	public void PlayerOperation(EPlayerOperationType type, int id = 0, double count = 1,CellPosition pos =null)
	{
		m_mapData.EquipmentUpgrade(type, id);
		Singleton<GameSaver>.Instance.Recoder.PlayerOperation(type,id,count,pos);
		if(m_teacherMgr)
		m_teacherMgr.CheckTeacherMission(type,id,count,pos);
		PlayAudio(type);
	}

	/// <summary>
	/// Only the listed operation types play a sound; all others are silent.
	/// </summary>
	private void PlayAudio(EPlayerOperationType type)
	{
		switch (type)
		{
		case EPlayerOperationType.CompleteOrder:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.CompleteOrder);
			break;
		case EPlayerOperationType.MissionCanComplete:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Mission_CanComplete);
			break;
		case EPlayerOperationType.CompleteMission:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Mission_Complete);
			break;
		case EPlayerOperationType.ObstacleUpgrade:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Obstacle_Upgrade);
			break;
		case EPlayerOperationType.UnlockWasteland:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.UnlockWasteland);
			break;
		case EPlayerOperationType.UnlockMapArea:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Unlock_Area);
			break;
		case EPlayerOperationType.CharRandomEvent_Show:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.CharRandomEvent_Show);
			break;
		case EPlayerOperationType.PeopleSignStart:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.PeopleSignStart);
			break;
		case EPlayerOperationType.UseBusinessmanSkill:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.UseBusinessmanSkill);
			break;
		case EPlayerOperationType.RefreshBusinessman:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.RefreshBusinessmanWithoutBigOrder);
			break;
		case EPlayerOperationType.OpenNewFunc:
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.OpenNewFunc);
			break;
		}
	}
	

	/// <summary>
	/// Plays the buff effect for a Hospital or Park skill; other types return at once. An arrow
	/// flies from fromPos to toPos. When it lands it is released, and the buff effect plays at
	/// toPos for its particle duration, or 5 seconds without a ParticleSystem. Then the effect is
	/// released and skillFxFlyFinish runs.
	/// </summary>
	public void PlayAddBuffValueFx(CellPosition fromPos,CellPosition toPos,ESKillBuildingType type, System.Action skillFxFlyFinish = null)
	{
		EFxType flyFxType = EFxType.None;
		EFxType addBuffValueType = EFxType.None;
		switch (type)
		{
		case ESKillBuildingType.Hospital:
			flyFxType = EFxType.Fx_Cross_Up_Arrow;
			addBuffValueType = EFxType.Fx_Cross_Up;
			break;
		case ESKillBuildingType.Park:
			flyFxType = EFxType.Fx_Park_Up_Arrow;
			addBuffValueType = EFxType.Fx_Park_Up;
			break;
		default:
			return;
		}
		UnityEngine.GameObject arrowObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(flyFxType);
		if (arrowObj)
		{
			ArrowParabola arrow = arrowObj.GetComponent<ArrowParabola>();
			if (arrow)
			{
				arrow.SetData(fromPos.m_localPosition, toPos.m_localPosition);
				arrow.m_onEnd = () =>
				{
					arrow.Stop();
					UnitySingleton<ObjectManager>.Instance.ReleaseObject(arrowObj, 3);
					arrowObj = null;

					UnityEngine.GameObject buff3DFxObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(addBuffValueType);
					if (buff3DFxObj)
					{
						buff3DFxObj.transform.localPosition = toPos.m_localPosition;
						ParticleSystem stars = buff3DFxObj.GetComponent<ParticleSystem>();
						float lifeTime = 5f;
						if (stars != null)
						{
							stars.Play();
							lifeTime = stars.main.duration;
						}
						new CommonTimer(lifeTime, null, false, () =>
						{
							UnitySingleton<ObjectManager>.Instance.ReleaseObject(buff3DFxObj, 3);
							if(skillFxFlyFinish!=null)
							{
								skillFxFlyFinish();
								// Setting the callback to null keeps it from running a second
								// time.
								skillFxFlyFinish = null;
							}
						});
					}
					

				};
			}
			else
			{
				Debugger.Log("[wei]没有箭头特效arrow");
			}
		}
		else
		{
			Debugger.Log("[wei]没有箭头特效arrowObj");
		}
	}

	/// <summary>
	/// Refreshes the repaired skill building, its neighbours, the work assignments and its icon.
	/// </summary>
	public void SkillBuildingRepairFinish(BuildingData_Skill skill)
	{
		m_buildingMgr.SkillBuildingRepairFinish(skill);
		m_buildingMgr.DigFinishRefreshAroundBuilding(skill);
		PeopleSignWork();
		m_follow3DUI.UpdateIcon(skill);
	}

	/// <summary>
	/// Projects the mouse position onto the main canvas plane. The world point is returned as a
	/// Vector2, which drops z.
	/// </summary>
	public Vector2 TransformMouseTo2D()
	{
		Vector3 worldPoint;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(m_uiController.m_mainCanvasTf, Input.mousePosition, m_uiController.m_mainCanvas.worldCamera, out worldPoint);
		return worldPoint;
	}

	/// <summary>
	/// Starts a skill and returns false if the building refuses. Space marks "no target": Hospital
	/// and Park target factories, and each factory within SelectBuildingAreaRange gets a buff
	/// effect while the skill is SkillOpening. Work is reassigned afterwards, and the use is
	/// reported by prefab name.
	/// </summary>
	public bool StartSkill(BuildingData_Skill m_skill)
	{
		if (!m_skill.StartSkill())
		{
			return false;
		}
		Debugger.Log("[wei]开启技能成功");
		EBuildingType fxBuildingType = EBuildingType.Space;
		switch(m_skill.m_BUILDING_DATA.m_skillBuildingType)
		{
		case ESKillBuildingType.Hospital:
		case ESKillBuildingType.Park:
			fxBuildingType = EBuildingType.Factory;
			break;
		default:
			break;
		}
		if (fxBuildingType!= EBuildingType.Space)
		{
			UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.SkillFxStartFly);
			foreach (var building in m_mapData.m_buildingDatas)
			{
				if (building.m_BUILDING_DATA.m_type == fxBuildingType)
				{
					if (m_skill.m_stateMgr.State == ESkillBuildingState.SkillOpening && TT2Helper.InRange(building.m_pos, m_skill.m_pos, m_skill.SelectBuildingAreaRange))
					{
						PlayAddBuffValueFx(m_skill.m_pos, building.m_pos, m_skill.m_BUILDING_DATA.m_skillBuildingType, delegate {
						});
					}
				}
			}
		}
		
		PeopleSignWork();
		m_buildingMgr.StartSkill(m_skill);
		UnitySingleton<GameDataManager>.Instance.OnUsedSkill(m_skill.m_BUILDING_DATA.m_prefabName);
		return true;
	}
	
	/// <summary>
	/// Ends a skill: work is reassigned and the building view is updated. For a useful Skill
	/// building whose skill entry exists with a positive BUSINESSMAN_COUNT, the businessman skill
	/// also ends and all its items are refreshed.
	/// </summary>
	public void FinishSkill(BuildingData_Skill skill)
	{
		PeopleSignWork();
		m_buildingMgr.FinishSkill(skill);
		SKILL_DATA skillInfo = null;
		if (skill.m_useful && skill.m_BUILDING_DATA.m_type == EBuildingType.Skill && DICT_SKILL.Para.TryGetValue(skill.m_BUILDING_DATA.m_SKILL_BUILDING.SKILL_ID, out skillInfo))
		{
			if (skillInfo.BUSINESSMAN_COUNT > 0)
			{
				Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.EndSkill();
				m_businessman.UpdateAllItems();
				Debugger.Log("[wei]结束技能,大订单数量:{0}", skillInfo.BUSINESSMAN_COUNT);
			}
		}
	}
}
