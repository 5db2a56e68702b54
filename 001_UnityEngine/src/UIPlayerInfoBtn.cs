/*
 * Small button showing the player name, season rank points, current pet icon and rank icon. It
 * listens for EID_UPDATE_PLAYER_INFO from Awake until OnDestroy and refreshes on each event, and
 * it also refreshes once in Start. Clicking it fires EID_OPEN_PLAYERINFO, which UIPlayerInfo maps
 * to Show.
 */
using UnityEngine;
using TelmeDex;

public class UIPlayerInfoBtn : MonoBehaviour {
	public UIButton   m_playerInfoBtn;
	public DaldanexLabel m_playerName;
    public DaldanexLabel m_playerRankPoint;
	public UITexture  m_playerIcon;
    public UITexture  m_rankIcon;

	// UI Event
	private void Awake() {
		SystemAddEvents();
	}
	private void Start() {
		UpdataPlayerInfo();
		UIEvent();
	}
	private void OnDestroy() {
		SystemDetachEvents();
	}
	private void SystemAddEvents() {
		// Registering in Awake and detaching in OnDestroy ties the listener's lifetime to this
		// object.
		GameSystem.EventMgr.AddListener( (int)EventID.EID_UPDATE_PLAYER_INFO,		UpdataPlayerInfo );
	}

	private void SystemDetachEvents() {
		GameSystem.EventMgr.DetachListener( (int)EventID.EID_UPDATE_PLAYER_INFO,		UpdataPlayerInfo );
	}

	private void UIEvent() {
		UIEventListener.Get( m_playerInfoBtn.gameObject ).onClick 					= OnClick_ShowPlayerInfo;
	}

	// UI Event Callback
	private bool UpdataPlayerInfo( IEvent evt = null ) {
		m_playerName.Text = Singleton<GameSaver>.Instance.Recoder.PlayerName;
        m_playerRankPoint.Text = Singleton<GameSaver>.Instance.Recoder.Rank.SeasonRankPoint.ToString();
		PETS_DATA petData;
		if( DICT_PETS.Para.TryGetValue( Singleton<GameSaver>.Instance.Recoder.CurrentPetID, out petData ) )
		{
			m_playerIcon.mainTexture = ResLoader.Load<Texture>( petData.ICON );
		}

		EXP_DATA expData;
		if(DICT_EXP.Para.TryGetValue(Singleton<GameSaver>.Instance.Recoder.Rank.RankLevel, out expData))
		{
			m_rankIcon.mainTexture = ResLoader.Load<Texture>( expData.ICON );
		}
		return false;
	}

	private void OnClick_ShowPlayerInfo( GameObject go ) {
		GameSystem.EventMgr.TriggerEvent( new GameEvent( (int)EventID.EID_OPEN_PLAYERINFO ) );
	}
}
