/*
 * Runs the battle mode by loading the battle scene alongside the current one and driving a
 * BattleStateSys built from the scene's MineBattleController on every Update. Local events for
 * endless and milestone modes fill a BattleBaseInfo, initialise the controller with it and then
 * raise the set-current-play and start events. Both of those handlers use m_battleController, so
 * they need the scene load to have finished first. Public methods send save-record, time-rank and
 * milestone requests. The event map routes each reply to a handler that writes into the player
 * object or the controller.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using csproto;

/// <summary>
/// Battle system: loads the battle scene additively, builds the state machine once the scene's
/// MineBattleController exists, and exchanges run records, level time ranks and milestone progress with
/// the server.
/// </summary>
public class BattleSys : GameSystem {
	/// <summary>
	/// Used both to load the scene and to recognise it in OnUILoaded, so it must match the scene
	/// name.
	/// </summary>
	protected string m_uiBattlePath = "Battle";
	protected const string m_uiBackground = "Background";

	private MineBattleController m_battleController;
    private BattleStateSys m_battleStateSys;

	// 战斗基本信息
	private BattleBaseInfo m_battleBaseInfo;

	
	/// <summary>
	/// Binds two local battle events and three protocol response IDs to their handlers, each of
	/// which returns false.
	/// </summary>
	protected override SysEventData[] GetEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(SysGameEvent.EVENT_BATTLE_START_NORMAL, OnEvent_EnterNormalBattle),	//无尽模式开始
			new SysEventData(SysGameEvent.EVENT_BATTLE_START_MILESTONE, OnEvent_EnterMilestone),	//进入过关模式

			// 进入关卡请求
			new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResStartLevelGame)), OnRespStartLevelGame),

			// 发送更新里程碑响应
			new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResUpdateMilestone)), OnRespUpdateMilestone),

			// 发送保存（上传）记录验证
			new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResSaveGameRecord)), OnRespSaveGameRecord),

		};
	}

	protected virtual void LoadScene()
	{
		SceneManager.LoadSceneAsync(m_uiBattlePath, LoadSceneMode.Additive);
		// The handler is called for every scene loaded while subscribed, which is why OnUILoaded
		// filters by name.
		SceneManager.sceneLoaded += OnUILoaded;
	}

	private void UnLoadScene()
	{
		SceneManager.sceneLoaded -= OnUILoaded;
		// Clearing the state machine stops Update from ticking it; m_battleController keeps its
		// last reference.
		m_battleStateSys = null;
	}

	protected virtual void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
	{
		if(scene.name == m_uiBattlePath)
		{
			// If the scene holds no controller, m_battleStateSys stays null and Update does
			// nothing.
			m_battleController = Object.FindObjectOfType<MineBattleController>();
			if(m_battleController != null)
			{
				m_battleStateSys = new BattleStateSys();
				m_battleStateSys.MakeStates(m_battleController);
			}
		}

	}

	private void Update()
	{
        // The state machine exists only after the battle scene finished loading and held a
        // MineBattleController.
        if(m_battleStateSys != null)
        {
			m_battleStateSys.Update();
        }
	}


	#region inner event

	//进入过关关卡
	private bool OnEvent_EnterMilestone(IEvent evt)
	{
		ObjMilestone milestoneInfo = GamePlayer.Instance.Milestone;

		m_battleBaseInfo = new BattleBaseInfo();
		// Milestone mode resumes from the stored base level and score, while endless mode calls
		// SetBaseData with no arguments.
		m_battleBaseInfo.SetBaseData(milestoneInfo.BaseLevel, milestoneInfo.BaseScore);

		m_battleController.BattleInit(m_battleBaseInfo);

        // Raised only after BattleInit, with set-current-play before start.
        EventMgr.TriggerEvent(new GameEvent(SysGameEvent.EVENT_BATTLE_SETCURPLAY));
		EventMgr.TriggerEvent(new GameEvent(SysGameEvent.EVENT_BATTLE_START));

		return false;
	}

	//进入无尽战斗
	private bool OnEvent_EnterNormalBattle(IEvent evt)
	{
		m_battleBaseInfo = new BattleBaseInfo();
		m_battleBaseInfo.SetBaseData();

		m_battleController.BattleInit(m_battleBaseInfo);

		EventMgr.TriggerEvent(new GameEvent(SysGameEvent.EVENT_BATTLE_SETCURPLAY));
		EventMgr.TriggerEvent(new GameEvent(SysGameEvent.EVENT_BATTLE_START));

		return false;
	}

    ///////////////////////////////////////////////////////////////
	#endregion

	//{{{outer event

	//发送保存普通关卡记录请求
	public void SaveNormalGameRecord(GameRecord gameRecord)
	{
		// When this check fails, nothing is sent, so no save response or settle event follows.
		if (gameRecord.CanUploadGameRecord())
		{
			var reqbody = new csproto.CSMsgReqBody();
			var msgID = reqbody.Construct(typeof(csproto.CSReqSaveGameRecord));

			reqbody.SaveGameRecord.gameRecord = new csproto.CSGameRecord();
			gameRecord.FillCSInfo(reqbody.SaveGameRecord.gameRecord);

			csproto.CSGameItem coinItem = new csproto.CSGameItem();
			// The run's total coins travel as one reward entry under this fixed item ID.
			coinItem.ID = 1000001;
			coinItem.Count = (uint)gameRecord.TotalCoins;

			reqbody.SaveGameRecord.rewards.Add(coinItem);

			NetSys.SendMsg(reqbody, msgID);
		}
	}

	private bool OnRespSaveGameRecord(IEvent evt)
	{
		var rspbody = ((CSMsgResponse)(evt.GetParam1())).Body;
		var rsp = rspbody.SaveGameRecord;
		// Player data changes only on success, but the settle event below is raised whatever the
		// result.
		if (rsp.result == (uint)csproto.CSProtoResult.C_PROTO_SUCCEED)
		{
			ObjPlayer playerObj = GamePlayer.Instance.PlayerObj;

			// 无尽战斗当前最好成绩
			if (rsp.bestRecord != null)
			{
				playerObj.BattleObj.UpdateUnlimitBattleBestRecord(rsp.bestRecord);
			}

			// 获取奖励插入通贷
			foreach (var reward in rsp.Rewards)
			{
				// Each reward entry in the reply is applied to the player's items by ID and count.
				playerObj.UpdateItem((int)reward.ID, (int)reward.Count);
			}
		}

		EventMgr.TriggerEvent(new GameEvent(SysGameEvent.EVENT_BATTLE_SETTLE_SAVERECORD_RSP));

		return false;
	}


	//请求维度排行信息
	public void SendReqUseTimeRankInLevel(int levelID)
	{
		var reqbody = new csproto.CSMsgReqBody();
		// The rank is requested through a start-level-game message and arrives in
		// OnRespStartLevelGame.
		var msgID = reqbody.Construct(typeof(csproto.CSReqStartLevelGame));

		reqbody.StartLevelGame.level = (uint)levelID;

		NetSys.SendMsg(reqbody, msgID);
	}

	private bool OnRespStartLevelGame(IEvent evt)
	{
		var rspbody = ((CSMsgResponse)(evt.GetParam1())).Body;
		if (rspbody.StartLevelGame.useTimeRankInfo != null)
		{
			// When the reply has no rank info, the controller's rank is left as it was.
			m_battleController.SetLevelUsedTimeRank(rspbody.StartLevelGame.useTimeRankInfo);
		}

        return false;
	}


	//发送过关模式进度保存
    public void SendReqUpdateMilestone(int level, int totalScore, float usedtime)
	{
		var reqbody = new csproto.CSMsgReqBody();
		var msgID = reqbody.Construct(typeof(csproto.CSReqUpdateMilestone));

		reqbody.UpdateMilestone.level = (uint)level;
		reqbody.UpdateMilestone.totalScore = (uint)totalScore;
		// Level and score are cast to uint, while the used time is sent as a float.
		reqbody.UpdateMilestone.levelUsedTime = usedtime;

		NetSys.SendMsg(reqbody, msgID);
	}

	private bool OnRespUpdateMilestone(IEvent evt)
    {
        var rspbody = ((CSMsgResponse)(evt.GetParam1())).Body;
        var rsp = rspbody.UpdateMilestone;
        var csmilestoneInfo = rsp.milestone;

		// A baseLevel of 0 is taken to mean no milestone, so nothing is stored. For example,
		// baseLevel 3 passes 3 with its time and score as ints.
		if (csmilestoneInfo.baseLevel != 0)
		{
			ObjPlayer playerObj = GamePlayer.Instance.PlayerObj;
			playerObj.BattleObj.UpdateUnlimitMilestone((int)csmilestoneInfo.baseLevel, (int)csmilestoneInfo.baseTime, (int)csmilestoneInfo.baseScore);
		}

        return false;
    }
    //}}}


	//{{{ public apis

	//addition
	public override void SysInitial() {
		base.SysInitial();
		SysNeedReady = false;

	}

	public override void SysFinalize() {
		base.SysFinalize();


	}
	public override IEnumerator SysReadyCo() {
		
		yield return null;

	}

	public override bool SysEnter() 
	{
		// The scene load starts before the base enter logic runs.
		LoadScene();
		return base.SysEnter();

	}

	public override IEnumerator SysEnterCo() {
		
		yield break;

	}

	public override void SysLeave() {
		// Unsubscribes and drops the state machine before the base leave logic runs.
		UnLoadScene();
		base.SysLeave();

	}

	public override void SysLastLeave() {
		base.SysLastLeave();
	}

	public override void SysUpdate() {
		base.SysUpdate();
	}

	public override void OnStateChangeFinish() {
		base.OnStateChangeFinish();
	}
	//})) addition
}
