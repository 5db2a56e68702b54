/*
 * Player info panel, opened through the EID_OPEN_PLAYERINFO mapping. OnShowed sends a
 * show-player-info request, then fills the name, ID and rank from the local saved record. The
 * server response creates one UIPlayerDataInfo per arena achievement under the scroll grid. Hiding
 * destroys those entries, so the next opening starts empty. The buttons close the panel, open the
 * name setting panel, log out, or enter the role rank state.
 */
using UnityEngine;
using csproto;

public class UIPlayerInfo : UIBase {
	// UI
	public UIButton   m_closeBtn;
	public UIButton   m_enterRoleRankSys;
	public UIButton   m_logOutBtn;
	public UIButton   m_changeNameBtn;

	public DaldanexLabel m_playerName;
	public DaldanexLabel m_playerID;
	public DaldanexLabel m_playerRankLevel;
	public DaldanexSlider m_rankPointSlider;
	public DaldanexLabel m_rankPointProgress;
	public DaldanexScrollGridSimple m_dataScrollGrid;
	public UIPlayerDataInfo m_dataPrefab;
	public UITexture  m_rankIcon;

	// UI Event
	protected override SysEventData [] GetUIEventMap() {
		// Maps the open event and two response protocol ids to handlers.
		return new SysEventData[] {
			new SysEventData( (int)EventID.EID_OPEN_PLAYERINFO, 		Show ),
			new SysEventData( CSProtoExtension.GetProtocolID( typeof( CSResShowPlayerInfo ) ),	OnRespShowPlayerInfo ),
			new SysEventData( CSProtoExtension.GetProtocolID( typeof( CSResAccountLogout ) ),	OnRespAccountLogout ),
		};
	}

	// Behavior
	protected override void OnStarted() {
		UIEvents();
		// The buttons are wired first and the panel then starts hidden.
		Hide();
	}
	private void UIEvents() {
		UIEventListener.Get( m_closeBtn.gameObject ).onClick 						= OnClick_ClosePlayerInfo;
		UIEventListener.Get( m_enterRoleRankSys.gameObject ).onClick 				= OnClick_EnterRoleRankSys;
		UIEventListener.Get( m_changeNameBtn.gameObject ).onClick 					= OnClick_ChangePlayerName;
		UIEventListener.Get( m_logOutBtn.gameObject ).onClick 						= OnClick_AccountLogOut;
	}
	private void OnClick_ChangePlayerName( GameObject go ) {
		// The name setting panel is looked up in the scene each time, and this panel hides once it
		// is shown.
		FindObjectOfType<UIPlayerNameSetting>().ShowNameSetting();
        Hide();
	}
	private void OnClick_AccountLogOut( GameObject go ) {
		var reqPkg = new CSMsgReqBody();
		var type = reqPkg.Construct( typeof( CSReqAccountLogout ) );
        GameSystem.NetSys.SendMsg( reqPkg, type );

        // Local logout and the fresh ObjPlayer record take effect right after sending, without
        // waiting for the server; OnRespAccountLogout does nothing with the reply.
        Singleton<GameLogin>.Instance.Logout();
        Singleton<GameSaver>.Instance.Recoder = new ObjPlayer();
	}
    private void OnClick_EnterRoleRankSys(GameObject go)
    {
        // The first chapter that contains level 8000004 decides the result. If that level is
        // completed the game switches to the RoleRank state, otherwise a tip is shown. If no
        // chapter has the level, nothing happens.
        foreach (var chapter in Singleton<GameSaver>.Instance.Recoder.Chapters)
        {
            var level = chapter.Levels.Find(x => x.ID == 8000004);
            if (level != null)
            {
                if (level.Completed)
                {
                    GameRoot.SwitchToState(EGameStateType.RoleRank);
                }
                else
                {
                    GameSystem.EventMgr.TriggerEvent( new GameEvent((int)EventID.EID_SHOWTIPS, "通关1-5后开启积分排行榜"));
                }
                break;
            }
        }
    }
	private void OnClick_ClosePlayerInfo( GameObject go ) {
		Hide();
	}

	// UI Event Handle
	private bool OnRespAccountLogout( IEvent evt ) {
		return false;
	}
	private bool OnRespShowPlayerInfo( IEvent evt ) {
		var respPkg = ( (CSMsgResponse)evt.GetParam1() ).Body as CSMsgResBody;

		foreach( var achieve in respPkg.ShowPlayerInfo.arenaAchievements )
		{
				CreatePlayerDataInfo( achieve );
		}

		// Reposition runs once, after every entry has been parented to the grid.
		m_dataScrollGrid.m_grid.Reposition();
		return false;
	}

	//UI function
	private void CreatePlayerDataInfo( CSArenaAchievementInfo arenaAchievement ) {
		var data = GameObject.Instantiate( m_dataPrefab );
		data.FillData( arenaAchievement, m_dataScrollGrid.m_grid );
	}

	private void ShowPlayerRankInfo()
	{
		int rankLevel = Singleton<GameSaver>.Instance.Recoder.Rank.RankLevel;
		int rankPoint = Singleton<GameSaver>.Instance.Recoder.Rank.SeasonRankPoint;
		EXP_DATA expData;
		if(DICT_EXP.Para.TryGetValue(rankLevel, out expData))
		{
			m_playerRankLevel.Text = expData.NAME;
			// Progress is measured from the previous level's EXP threshold, or from 500 at level
			// 0. For example, if level 1 needs 1000, level 2 needs 1500 and the player has 1200
			// points, then sector is 500, portion is 200, the slider shows 0.4 and the text reads
			// "200/500".
			int lastRank = 500;
			if(rankLevel == 0)
			{
				lastRank = 500;
			}
			else
			{
				// This indexer assumes the table also holds an entry for the previous level.
				lastRank = DICT_EXP.Para[rankLevel - 1].EXP;
			}
			int sector = expData.EXP - lastRank;
			int portion = rankPoint - lastRank;
			// Points below the previous threshold show as 0 progress instead of a negative value.
			if(portion < 0)
			{
				portion = 0;
			}
			// At or above this level's EXP the slider is full and the text shows the raw points
			// followed by "/~".
			if(rankPoint < expData.EXP)
			{
				float value = (float)portion / (float)sector;
				m_rankPointSlider.m_value = value;
				m_rankPointProgress.Text = string.Format("{0}/{1}", portion, sector);	
			}
			else
			{
				m_rankPointSlider.m_value = 1.0f;
				m_rankPointProgress.Text = string.Format("{0}/~", rankPoint);
			}
			m_rankIcon.mainTexture = ResLoader.Load<Texture>(expData.ICON);
		}
	}

	// Send Msg
	private void SendReqPlayerInfo() {
		var reqPkg = new CSMsgReqBody();
		var type = reqPkg.Construct( typeof( CSReqShowPlayerInfo ) );
        GameSystem.NetSys.SendMsg( reqPkg, type );
	}
	protected override void OnShowed( IEvent evt = null ) {
		// The request is sent before the local fields are filled; the achievements arrive later in
		// OnRespShowPlayerInfo.
		SendReqPlayerInfo();
		m_playerID.Text = Singleton<GameSaver>.Instance.Recoder.PlayerID.ToString();
		m_playerName.Text = Singleton<GameSaver>.Instance.Recoder.PlayerName;
		ShowPlayerRankInfo();
	}
	protected override void OnHided( IEvent evt = null ) {
		// Removing the entries here keeps the next response from adding duplicates on top of old
		// ones.
		m_dataScrollGrid.m_grid.transform.DestroyChildren();
	}
}
