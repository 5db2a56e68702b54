/*
 * Drives the custom-level ranking screen. Init passes the server's entry response to the tab
 * strip, the content list, the star row and the match button, and ChangeRankType forwards tab
 * switches to the content list. The buy-upload-limit button sends a request, and its response
 * relabels the upload count. The match and buy-match responses hide the wait indicator. On success
 * with a map present they open that map's detail view as a match level, and for the known failure
 * codes they show a message box.
 */
using UnityEngine;
using csproto;

public class UILevelCustomRank : UIBase
{
	public UILevelCustomRankTab m_rankTab;
	public UILevelCustomRankContent m_rankContent;
	public UIMatchBtn m_matchBtn;

	//购买上传次数
	public UIButton m_buyUploadLimit;
	public DaldanexLabel m_uploadLimit;
	public UIButton m_helpBtn;
	
	/// <summary>
	/// Star icons in order; SetStarActive lights the first N of them.
	/// </summary>
	public UIStar[] m_stars;
	
	/// <summary>
	/// Binds the three response protocol IDs handled below to their handlers.
	/// </summary>
	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]{ 
			new SysEventData((int)CSProtoExtension.GetProtocolID(typeof(CSResBuyUploadMapLimit)), OnRespBuyUploadMapLimit),
			new SysEventData((int)CSProtoExtension.GetProtocolID(typeof(CSResMatchCustomMap)), OnRespMatchCustomMap),
			new SysEventData((int)CSProtoExtension.GetProtocolID(typeof(CSResBuyCustomMapMatching)), OnRespBuyCustomMapMatching)
		};
	}
	
	protected override void OnStarted()
	{
		UIEvents();
	}

	protected override void OnDestroyed ()
	{
	}
	
	protected override void OnShowed(IEvent evt)
	{
	}

	protected override void OnHided (IEvent evt)
	{
	}
	
	/// <summary>
	/// The same lastType goes to both the tab strip and the content list, so the highlighted tab
	/// and the loaded list start out on the same tab.
	/// </summary>
	public void Init(CSResEnterCustomLevelRankSys info,UILevelCustomRankType lastType)
	{
		m_rankTab.Init(lastType);
		m_rankContent.Init(info,lastType);
		SetStarActive((int)info.passStarCount);
		m_matchBtn.InitMatchBtn((int)info.maxMatchCount,(int)info.dailyMatchCount,(int)info.buyMatchTimePrice);
		InitTeacher ();
	}
	
	/// <summary>
	/// Also stores the count in the saved record's DailyChallengeStars. Star i is lit when star - 1
	/// &gt;= i, so star = 2 with three icons lights indices 0 and 1. Zero or a negative count
	/// lights none, and a count above the array length lights all.
	/// </summary>
	void SetStarActive(int star)
	{
		Singleton<GameSaver>.Instance.Recoder.DailyChallengeStars = star;
		for(int i=0;i<m_stars.Length;i++)
		{
			m_stars[i].SetActive(star - 1 >= i);
		}
	}
	
	void InitTeacher()
	{
		GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_MAPEDITOR_LEVEL_CUSTOM_INIT_TEACHER));
	}
	
	/// <summary>
	/// Only the content list is switched here; the tab strip is not touched.
	/// </summary>
	public void ChangeRankType(UILevelCustomRankType rankType)
	{
		m_rankContent.ChangeRankType(rankType);
	}

	void UIEvents()
	{
		// The help handler takes no argument, so a lambda drops the clicked object.
		UIEventListener.Get(m_helpBtn.gameObject).onClick = (x)=>{ OnClicked_ShowHelp(); };
		UIEventListener.Get(m_buyUploadLimit.gameObject).onClick = OnClicked_BuyUploadLimit;
	}
	
	void OnClicked_ShowHelp()
	{
		GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_MAPEDITOR_CUSTOM_LEVEL_RANK_HELP_SHOW));
	}

	void OnClicked_BuyUploadLimit(GameObject go)
	{
		CSMsgReqBody reqBody = new CSMsgReqBody();
		// The request carries no fields beyond its type; the new limit comes back in
		// OnRespBuyUploadMapLimit.
		GameSystem.NetSys.SendMsg(reqBody,CSProtoExtension.Construct(reqBody,typeof(CSReqBuyUploadMapLimit)),0);
	}
	
	bool OnRespBuyUploadMapLimit (IEvent evt)
	{
		CSMsgResBody resBody = ((CSMsgResponse)evt.GetParam1()).Body;
		
		m_uploadLimit.Text = string.Format("当前最大上传数:{0}",resBody.BuyUploadLimit.uploadLimit);
		
		return false;
	}

	bool OnRespBuyCustomMapMatching(IEvent evt)
	{
		// The wait indicator is hidden first, so it goes away whatever the result. A success
		// without a customMap shows nothing, and result codes other than the three tested here
		// only hide the indicator.
		GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_WAIT_RESPONSE_HIDE));
		CSMsgResBody resBody = ((CSMsgResponse)evt.GetParam1()).Body;

		CSResBuyCustomMapMatching.BuyMatchingResult result = resBody.BuyCustomMapMatching.result;
		CSResBuyCustomMapMatching matchInfo = resBody.BuyCustomMapMatching;
		
		if(result == CSResBuyCustomMapMatching.BuyMatchingResult.BuyMatching_SUCCESS)
		{
			if(matchInfo.customMap != null)
			{
				ObjMap mapInfo = new ObjMap (matchInfo.customMap);
				CustomLevelDetailInfo info = new CustomLevelDetailInfo();
				info.m_rankType = UILevelCustomRankType.MatchLevel;
				info.m_mapObj = mapInfo;
				
				GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_MAPEDITOR_CUSTOM_LEVEL_DETAIL_SHOW,info));
			}
		}
		else if(result == CSResBuyCustomMapMatching.BuyMatchingResult.BuyMatching_DIAMOND_NOT_ENOUGH)
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_COMMON_SHOW_MSGBOX,"钻石不足"));
		}
		else if(result == CSResBuyCustomMapMatching.BuyMatchingResult.BuyMatching_NONE)
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_COMMON_SHOW_MSGBOX,"没有匹配到合适的关卡"));
		}
		
		return false;
	}

	/// <summary>
	/// Same flow as the buy-matching handler but for a plain match. Match_MATCH_TIME_HAS_ENOUGH
	/// gets its own message box, and a success without customMap opens nothing.
	/// </summary>
	bool OnRespMatchCustomMap (IEvent evt)
	{
		GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_WAIT_RESPONSE_HIDE));
		CSMsgResBody resBody = ((CSMsgResponse)evt.GetParam1()).Body;

		CSResMatchCustomMap.MatchResult result = resBody.MatchCustomMap.result;
		if(result == CSResMatchCustomMap.MatchResult.Match_SUCCESS)
		{
			if(resBody.MatchCustomMap.customMap != null)
			{
				CustomLevelDetailInfo info = new CustomLevelDetailInfo();
				info.m_rankType = UILevelCustomRankType.MatchLevel;
				info.m_mapObj = new ObjMap(resBody.MatchCustomMap.customMap);
				
				GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_MAPEDITOR_CUSTOM_LEVEL_DETAIL_SHOW,info));
			}
		}
		else if(result == CSResMatchCustomMap.MatchResult.Match_FAIL)
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_COMMON_SHOW_MSGBOX,"没有匹配到合适的关卡"));
		}
		else if(result == CSResMatchCustomMap.MatchResult.Match_MATCH_TIME_HAS_ENOUGH)
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent(DaldanexEvents.UI_COMMON_SHOW_MSGBOX,"今天的匹配次数已经用完了哦！"));
		}
		
		return false;
	}
}
