using System.Collections.Generic;
using System.Text;

using UnityEngine;
using csproto;

public class UIPlayerNameSetting : UIBase {

	#region UI

	public UIButton   m_rollNameBtn;
	public UIButton   m_confirmBtn;
    public UIButton   m_cancel;
    public UIGrid     m_btnGrid;
	public UIInput    m_playerNameInput;
	public DaldanexTitleTips m_tips;

	#endregion UI

	private const int MAX_NAME_LENGTH = 12;

	private bool IsOutOfLengthLimit()
	{
		string name = m_playerNameInput.value.Replace("\n", "");
		name = name.Trim();
		var newVal = "";

		int outLength = 0;
		for (int i = 0; i < name.Length; i++)
		{
			if (outLength >= MAX_NAME_LENGTH)
				return true;

			var tmp = name.Substring(i, 1);
			byte[] bts = Encoding.UTF8.GetBytes(tmp);
			if (bts.Length == 1)
			{
				outLength += 1;
				newVal += tmp;
			}
			else if (bts.Length == 3)
			{
				outLength += 2;
				newVal += tmp;
			}
		}

		return outLength > MAX_NAME_LENGTH;
	}


	// UI Event                                                                          
	protected override SysEventData[] GetUIEventMap() {
		return new SysEventData[] {
			new SysEventData( csproto.CSProtoExtension.GetProtocolID( typeof( csproto.CSResUpdatePlayerName ) ),	OnRespUpdatePlayerName ),
		};
	}

	// Behavior
	protected override void OnStarted() {
		UIEvents();
	}
	private void UIEvents() {
		UIEventListener.Get( m_rollNameBtn.gameObject ).onClick	    = OnClick_RandomName;
		UIEventListener.Get( m_confirmBtn.gameObject ).onClick	    = OnClick_Confirm;
		UIEventListener.Get( m_cancel.gameObject ).onClick			= (x) => { Hide(); };
		EventDelegate.Set( m_playerNameInput.onChange, OnChange_InputPlayerName );
	}
	private void OnClick_RandomName( GameObject go ) {
		string preName = m_randomFirstNameList[Random.Range( 0, m_randomFirstNameList.Count )];
		preName = preName.Replace("'", "");
		preName = preName.Trim();
		
		string lastName = m_randomLastNameList[Random.Range( 0, m_randomLastNameList.Count )];
		lastName = lastName.Replace("'", "");
		lastName = lastName.Trim();
		
		m_playerNameInput.value = string.Format( "{0}{1}", preName, lastName );
	}
	private void OnClick_Confirm( GameObject go ) {
		#if !START_UP
		if (IsOutOfLengthLimit())
		{
			m_tips.TipsText = "姓名超出长度";
			m_tips.Show();
			return;
		}

		Debugger.LogWarning("[rhea] 新的名字:{0}", m_newName);
		
		if( string.Empty == m_newName)
		{
			m_tips.TipsText = "玩家名不可为空！！";
			m_tips.Show();
			return;
		}

		for( int i = 0; i < m_newName.Length; i++)
		{
			if( Singleton<WordFilter>.Instance.CheckWords( m_newName ) )
			{
				m_tips.TipsText = "含有敏感字符！请修改！";
				m_tips.Show();
				return;
			}	
		}

		m_isReName = !string.IsNullOrEmpty( Singleton<GameSaver>.Instance.Recoder.PlayerName );

		GameSystem.EventMgr.TriggerEvent( new GameEvent( ( int )EventID.EID_LOCK_UI ) );

		var CSReqPkg = new csproto.CSMsgReqBody();
		var type = CSReqPkg.Construct ( typeof( csproto.CSReqUpdatePlayerName ) );

		//名字转Base64
		byte[] def = Encoding.UTF8.GetBytes(m_newName);
		string name = System.Convert.ToBase64String(def);

		//发包
		CSReqPkg.UpdatePlayerName.playerName = name;
		
		GameSystem.NetSys.SendMsg( CSReqPkg, type );
		#endif
	}


	private void OnChange_InputPlayerName() {
		m_newName = m_playerNameInput.value;
	}
	

	#region Event listener
	private bool OnRespUpdatePlayerName( IEvent evt ) {
		GameSystem.EventMgr.TriggerEvent( new GameEvent( ( int )EventID.EID_UNLOCK_UI ) );

		var respPkg = ( ( CSMsgResponse )evt.GetParam1() ).Body as csproto.CSMsgResBody;
		var result = ( int )respPkg.UpdatePlayerName.result;
		
		if (result == (int)csproto.UpdatePlayerNameretType.UPDATE_OK)
		{
			Debugger.LogDebug("[rhea] 修改玩家名成功，新名字:{0}", m_newName);
			
			if( m_isReName )
			{
                UnitySingleton<GameDataManager>.Instance.SetPlayerName(m_newName);
                UnitySingleton<GameDataManager>.Instance.CharRenamed(m_newName);
            }
			else
			{
				UnitySingleton<GameDataManager>.Instance.SetPlayerName(m_newName);
                UnitySingleton<GameDataManager>.Instance.CharNamed(m_newName);
            }
            Hide();
		}
		else
		{
			var info = "修改名字失败！";
			
			switch (respPkg.UpdatePlayerName.result)
			{
			case csproto.UpdatePlayerNameretType.UPDATE_NULL_NAME:
				info = "名字不能为空";
				break;
			case csproto.UpdatePlayerNameretType.UPDATE_EXIST:
				info = "名字已被使用";
				break;
			}
			
            m_tips.TipsText = info;
            m_tips.Show();
        }
		return false;
	}

	#endregion Event listener

	// Shown listener
	protected override void OnShowed( IEvent evt = null ) {
		m_cancel.gameObject.SetActive( !string.IsNullOrEmpty( Singleton<GameSaver>.Instance.Recoder.PlayerName ) );
        m_btnGrid.Reposition();
        m_defaultInput = m_playerNameInput.value;
        m_randomFirstNameList = new List<string>();
        m_randomLastNameList = new List<string>();

        int name = 1;

        switch (DaldanexLabelLocalization.LANGUAGE)
        {
            case LANGUAGE.SIMPLIFIED_CHINESE:
                name = 1;
                break;
            case LANGUAGE.TRADITIONAL_CHINESE:
                name = 2;
                break;
            case LANGUAGE.ENGLISH:
                name = 3;
                break;
        }

        m_randomFirstNameList.AddRange(DICT_PLAYER_NAME.Para[name].PRE_NAME);
        m_randomLastNameList.AddRange(DICT_PLAYER_NAME.Para[name].SUR_NAME);
	}
	
	public void ShowNameSetting()
	{
		Show();
	}

	private string m_defaultInput;
	private List< string > m_randomFirstNameList;	// 随机姓池
	private List< string > m_randomLastNameList;	// 随机名池


	private string m_newName = string.Empty;
	private bool m_isReName = false;

}
