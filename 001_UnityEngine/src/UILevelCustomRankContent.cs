/*
 * Fills the ranking scroll list for one tab at a time, then sets each row's thumbnail.
 * ChangeRankType clears the list and sends one request per tab, for own maps or the hottest
 * ranking. A waiting flag per tab blocks duplicate requests until that tab's response handler
 * runs, and each handler builds rows only if the view is still on that tab. Rows register through
 * AddDownloadCaptureList; once all of them have, a per-frame coroutine chain uses each capture
 * file on disk or asks the server for it. Server captures are queued and loaded by SaveCapture,
 * which runs the callbacks stored for that map.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using csproto;
using System.IO;

/// <summary>
/// One list row: the map plus the head icon and rank level shown beside it. For own maps these come
/// from the local player, for the hottest ranking from the server.
/// </summary>
public class LevelCustomRankItemData
{
	public ObjMap m_objMap;
	
	public int m_playerRankLevel;
	public int m_playerHeadIcon;
}


/// <summary>
/// A server-sent thumbnail: the map ID it belongs to, the image as base64 text and the name it is
/// loaded under.
/// </summary>
public struct CustomMapCapture {
	public readonly string m_mapID;
	public readonly string m_mapCapture;
	public readonly string m_captureName;

	public CustomMapCapture(string mapID, string capture, string captureName) {
		m_mapID = mapID;
		m_mapCapture = capture;
		m_captureName = captureName;
	}
}

/// <summary>
/// A map still waiting for its thumbnail, with the action to run once the thumbnail is loaded.
/// </summary>
public struct NoCapture {
	public readonly string m_mapID;
	public readonly Action m_callBack;
	
	public NoCapture(string mapID, Action callBack) {
		m_mapID = mapID;
		m_callBack = callBack;
	}
}

public class UILevelCustomRankContent : UIBase
{
	#region UI控件
	public DaldanexScrollGrid m_rankScrollGrid;
	public UICreateNewCustomLevelBtn m_createMapPrefab;
	public UIMyCustomLevelItem m_myCustomMapPrefab;
	public UILevelCustomRankItem m_rankItemPrefab;
	private UICreateNewCustomLevelBtn m_createBtn;
	#endregion

	#region 逐帧数据
	/// <summary>
	/// Rows registered through AddDownloadCaptureList; UpdateLikeCount searches this list to
	/// refresh one row.
	/// </summary>
	List<UILevelCustomRankItem> m_itemList = new List<UILevelCustomRankItem>();
	/// <summary>
	/// Rows whose thumbnails are still to be set, taken one per frame by SetNextCapture.
	/// </summary>
	Queue<UILevelCustomRankItem> m_captureList = new Queue<UILevelCustomRankItem>();
	private Queue<CustomMapCapture> m_customMapCaptures;
	[HideInInspector]
	public UILevelCustomRankType m_curType;
	List<LevelCustomRankItemData> m_dataList = new List<LevelCustomRankItemData>();
	#endregion
	
	#region 配置数据
	private int m_maxMapCount;
	#endregion
	
	#region 临时数据
	/// <summary>
	/// Raised by each CreateLevels call and passed to every row built, both there and in the
	/// own-maps handler.
	/// </summary>
	private int m_downloadRound = 0;
	private List<NoCapture> m_noCaptureList;
	/// <summary>
	/// Set when a tab's request is sent and cleared when its response handler runs, whichever tab
	/// is current at that time.
	/// </summary>
	private bool m_waitingMyCustomMap;
	private bool m_waitingHottestCustomMap;
	#endregion

	/// <summary>
	/// Records the map as waiting, together with its callback, and asks the server for its
	/// thumbnail. The answer arrives through OnRespCustomMapCapture and SaveCapture.
	/// </summary>
	public void AddNoCaptureItem(string mapID, Action setCaptureAction)
	{
		Debugger.LogDebug("[tovan] custom Map {0} No Capture", mapID);
		// puzzle: a map's detail (a match) may ask before any item of the list has made these two (none listed)
		if (m_noCaptureList == null) { m_noCaptureList = new List<NoCapture>(); m_customMapCaptures = new Queue<CustomMapCapture>(); }
		m_noCaptureList.Add(new NoCapture(mapID, setCaptureAction));
		
		CSMsgReqBody reqBody = new CSMsgReqBody();
		int protoId = CSProtoExtension.Construct(reqBody,typeof(CSReqCustomMapCapture));
		reqBody.CustomMapCapture.mapID = mapID;
		GameSystem.NetSys.SendMsg(reqBody,protoId,0);
	}

	//-----------------------------------------------------------
	// Function:  GetUIEventMap
	//
	// ** 注册系统消息，通常是界面显示、关闭或者更新信息
	//-----------------------------------------------------------
	protected override SysEventData[] GetUIEventMap ()
	{
		return new SysEventData[] {
			new SysEventData(DaldanexEvents.UI_MAPEDITOR_CUSTOM_LEVEL_UPLOAD_SUCCEED, OnUploadCustomMapSucceed),
			new SysEventData((int)CSProtoExtension.GetProtocolID(typeof(CSResCheckCustomLevels)), CheckCustomLevelsHandler),
			new SysEventData((int)CSProtoExtension.GetProtocolID(typeof(CSResHottestCustomLevelRanking)), HandleResponseHottestCustomMapsRank),
			new SysEventData(DaldanexEvents.UI_CUSTOM_MAP_LIKE, UpdateLikeCount),
			new SysEventData((int)CSProtoExtension.GetProtocolID(typeof(CSResCustomMapCapture)), OnRespCustomMapCapture),
		};
	}


	/// <summary>
	/// Only result 1 is queued. If Clear has nulled the queue, the capture is dropped, so answers
	/// for a list that has since been cleared are ignored.
	/// </summary>
	private bool OnRespCustomMapCapture(IEvent evt) {
		CSMsgResBody resBody = ((CSMsgResponse)evt.GetParam1()).Body;
		CSResCustomMapCapture resCustomMapCapture = resBody.CustomMapCapture;
		if (resCustomMapCapture.result == 1) {
			if (m_customMapCaptures != null) {
				m_customMapCaptures.Enqueue(new CustomMapCapture(resCustomMapCapture.mapID, resCustomMapCapture.capture_b64, resCustomMapCapture.capture_name));
				StartCoroutine(SaveCapture());
			}
		}
		
		return false;
	}


	/// <summary>
	/// Waits for the end of the frame. It loads the oldest queued capture only when the queue holds
	/// as many entries as the waiting list, then runs and removes every waiting entry for that map
	/// ID and starts again. Example: maps A and B wait. A's capture arrives: 1 vs 2, so nothing
	/// happens. B's capture arrives: 2 vs 2, so A is loaded, leaving 1 vs 1, and the restart loads
	/// B.
	/// </summary>
	private IEnumerator SaveCapture() {
		yield return new WaitForEndOfFrame();

		Debugger.LogWarning("[tovan] m_customMapCaptures.Count {0}  m_noCaptureList.Count {1}", m_customMapCaptures.Count, m_noCaptureList.Count);
		if (m_customMapCaptures.Count > 0 && m_customMapCaptures.Count == m_noCaptureList.Count) {
			CustomMapCapture captureStr = m_customMapCaptures.Dequeue();
			MapEditorTools.LoadIconInBase64(captureStr.m_captureName, captureStr.m_mapCapture);
			
			List<NoCapture> waitingForMap = m_noCaptureList.FindAll(x => x.m_mapID == captureStr.m_mapID);
			foreach (NoCapture nc in waitingForMap) {
				if (nc.m_callBack != null) {
					nc.m_callBack();
				}
			}
			
			m_noCaptureList.RemoveAll(x => x.m_mapID == captureStr.m_mapID);
			
			StartCoroutine(SaveCapture());
		}
	}


	protected override void OnStarted()
	{
		UIEvents();
	}

	protected override void OnDestroyed()
	{
		MapEditorTools.ClearAllLoadedIcon();
	}

	protected override void OnShowed(IEvent evt)
	{
	}

	protected override void OnHided(IEvent evt)
	{
	}

	void OnUpdate()
	{
	}
	
	/// <summary>
	/// Clear runs first, so rows and capture state from an earlier opening are gone. Showing the
	/// tab is put off one frame by DeleayShowLevel.
	/// </summary>
	public void Init(CSResEnterCustomLevelRankSys info, UILevelCustomRankType lastType)
	{
		Clear();
		
		this.m_maxMapCount = (int)info.uploadMapLimit;
		
		StartCoroutine(DeleayShowLevel(lastType));
	}
	
	private IEnumerator DeleayShowLevel(UILevelCustomRankType lastType)
	{
		yield return new WaitForEndOfFrame();
		ChangeRankType(lastType);
	}
	
	/// <summary>
	/// Each row gets m_curType, this content and the new round number as extra arguments. Callers
	/// set m_rankScrollGrid.m_prefab before calling.
	/// </summary>
	void CreateLevels()
	{
		m_downloadRound ++;
		
		if (m_rankScrollGrid != null)
		{
			m_rankScrollGrid.CreateChildren<UILevelCustomRankItem>(m_dataList, new List<object>{ m_curType, this, m_downloadRound });
			m_rankScrollGrid.m_grid.Reposition();
			m_rankScrollGrid.m_scrollView.ResetPosition();
		}
	}
	
	/// <summary>
	/// Called once per row. Each call puts a fresh empty capture queue and waiting list in place,
	/// queues the row and records it in m_itemList. When the queued count reaches m_dataList.Count,
	/// for example on the third call for three rows, the per-frame thumbnail chain starts.
	/// </summary>
	public void AddDownloadCaptureList(UILevelCustomRankItem uILevelCustomRankItem)
	{
		m_customMapCaptures = new Queue<CustomMapCapture>();
		m_noCaptureList = new List<NoCapture>();
		m_captureList.Enqueue(uILevelCustomRankItem);
		m_itemList.Add(uILevelCustomRankItem);

		Debugger.LogWarning("[tovan] AddDownloadCaptureList m_dataList.Count = {0}  m_captureList.Count = {1}",m_dataList.Count,m_captureList.Count);
		if(m_dataList.Count == m_captureList.Count)
		{
			Debugger.LogWarning("[tovan] 开始下载截图 m_dataList.Count = {0}  m_captureList.Count = {1}",m_dataList.Count,m_captureList.Count);
			StartCoroutine(SetNextCapture());
		}
	}
	
	/// <summary>
	/// Handles one queued row per frame. SetCapture restarts this coroutine on every path, so the
	/// queue drains one row at a time. A null row ends the chain.
	/// </summary>
	IEnumerator SetNextCapture()
	{
		yield return new WaitForEndOfFrame();
		if(m_captureList.Count > 0)
		{
			var item = m_captureList.Dequeue();
			if( item== null)
			{
				yield break;
			}
			SetCapture(item);
		}
	}
	
	/// <summary>
	/// Rows without a file name are skipped. The local thumbnail path is CapturePath + FileName +
	/// ".jpg". A file of at most 1024 bytes is treated as damaged and, like a missing file, is
	/// requested from the server with the row's SetCapture as callback. A larger file is applied at
	/// once.
	/// </summary>
	private void SetCapture(UILevelCustomRankItem uILevelCustomRankItem)
	{
		if (string.IsNullOrEmpty(uILevelCustomRankItem.m_mapObj.FileName)) {
			StartCoroutine(SetNextCapture());
			return;
		}
		string capturePath = Singleton<CommonConstant>.Instance.CapturePath;
		string mapFileName = uILevelCustomRankItem.m_mapObj.FileName;
		string capturePathName = string.Format("{0}{1}.jpg", capturePath, mapFileName);
		if (File.Exists(capturePathName))
		{
			FileInfo fileInfo = new System.IO.FileInfo(capturePathName);
			if (fileInfo.Length <= 1024) {
				Debugger.Log("[tovan]  文件有损坏");
				AddNoCaptureItem(uILevelCustomRankItem.m_mapObj.MapID, uILevelCustomRankItem.SetCapture);
				StartCoroutine(SetNextCapture());
				return;
			}
			if (uILevelCustomRankItem != null)
			{
				uILevelCustomRankItem.SetCapture();
				StartCoroutine(SetNextCapture());
			}
		}
		else
		{
			AddNoCaptureItem(uILevelCustomRankItem.m_mapObj.MapID, uILevelCustomRankItem.SetCapture);
			StartCoroutine(SetNextCapture());
		}
	}
	
	void UIEvents()
	{
	}
	
	bool CheckCustomLevelsHandler (IEvent evt)
	{
		NetEvent netEvent = (NetEvent)evt;
		Debugger.LogDebug("[tovan] OnRespCheckCustomLevelsHandler  netEvent = {0}", netEvent.GetKey());
		// Both lists are reset only while the view is on the own-maps tab; a late response leaves the
		// ranking tab's lists alone.
		if (m_curType == UILevelCustomRankType.MyCustomLevels)
		{
			m_captureList.Clear();
			m_dataList.Clear();
			CSMsgResBody resBody = (netEvent.GetParam1() as CSMsgResponse).Body;
			
			CSResCheckCustomLevels checkInfo = resBody.CheckCustomLevels;
			
			// On success each listed level is marked uploaded and merged into the saved maps
			// before the list below is built from them.
			if (checkInfo.result == Result.SUCCESS)
			{
				foreach(CSCustomLevelInfo levelInfo in checkInfo.customLevels)
				{
					ObjMap tempMapObj = new ObjMap(levelInfo);
					tempMapObj.SetMapUploaded();
					Singleton<GameSaver>.Instance.Recoder.MapsManager.UpdateMapsDesignedBySelf(tempMapObj);
				}
			}

			if (!Directory.Exists(Singleton<CommonConstant>.Instance.MyCustomMapPath))
			{
				Directory.CreateDirectory(Singleton<CommonConstant>.Instance.MyCustomMapPath);
			}

			foreach (ObjMap objMap in Singleton<GameSaver>.Instance.Recoder.MapsManager.MapsDesignedBySelf)
			{
				Debugger.LogDebug("[tovan] objMap.DesignerID = {0}",objMap.DesignerID);
				if(objMap.DesignerID == Singleton<GameSaver>.Instance.Recoder.PlayerID)
				{
					string mapPath = Singleton<CommonConstant>.Instance.MyCustomMapPath + objMap.FileName + ".bytes";
					if (!File.Exists(mapPath)) {
						Debugger.LogDebug("[tovan] 地图文件 {0} 不存在", mapPath);
						// A map with no local .bytes file stays in the list only if it is already
						// uploaded.
						if (!objMap.IsUploaded) {
							continue;
						}
					}
					LevelCustomRankItemData item = new LevelCustomRankItemData();
					item.m_objMap = objMap;
					item.m_playerHeadIcon = Singleton<GameSaver>.Instance.Recoder.CurrentPetID;
					item.m_playerRankLevel = Singleton<GameSaver>.Instance.Recoder.Rank.RankLevel;
					m_dataList.Add(item);
				}
			}

			// Rows are made here from m_myCustomMapPrefab rather than through CreateLevels, so
			// they follow the create button that ShowMyLocalLevel placed in the grid.
			foreach(LevelCustomRankItemData item in m_dataList)
			{
				UIMyCustomLevelItem levelItem = Instantiate(m_myCustomMapPrefab) as UIMyCustomLevelItem;
				levelItem.m_UILevelCustomRankContent = this;
				levelItem.FillData(item, m_curType, m_downloadRound);
				levelItem.transform.parent = m_rankScrollGrid.m_grid.transform;
				levelItem.transform.localScale = Vector3.one;
				levelItem.gameObject.SetActive(true);
			}
			
			// Relies on m_createBtn, which ShowMyLocalLevel set before sending the request.
			m_createBtn.UpdateCurMapCount(m_dataList.Count);
			m_rankScrollGrid.m_grid.Reposition();
			m_rankScrollGrid.m_scrollView.ResetPosition();
		}

		// Cleared whatever the tab, so a later ChangeRankType can send again.
		m_waitingMyCustomMap = false;
		return false;
	}

	bool HandleResponseHottestCustomMapsRank(IEvent evt)
	{
		Debugger.LogWarning("[tovan] HandleResponseHottestCustomMapsRank");
		// Acts only while the hottest tab is current. It swaps the grid prefab to the ranking row
		// before CreateLevels builds the rows.
		if (m_curType == UILevelCustomRankType.HottestRank)
		{
			CSMsgResBody resBody = (evt.GetParam1() as CSMsgResponse).Body;
			
			csproto.CSResHottestCustomLevelRanking info = resBody.HottestCustomLevelRanking;
			
			m_dataList.Clear();
			m_captureList.Clear();
			foreach(csproto.CSCustonLevelRankInfoItem mapsInfo in info.customLevelRankInfos)
			{
				LevelCustomRankItemData item = new LevelCustomRankItemData();
				item.m_objMap = new ObjMap(mapsInfo.customLevelInfos);
				item.m_playerHeadIcon = mapsInfo.playerHeadIcon;
				item.m_playerRankLevel = mapsInfo.playerRankLevel;
				m_dataList.Add(item);
			}
			
			m_rankScrollGrid.m_prefab = m_rankItemPrefab;
			CreateLevels();
		}
		m_waitingHottestCustomMap = false;
		return false;
	}
	
	bool OnUploadCustomMapSucceed(IEvent evt)
	{
		// Reloads the current tab. If that tab's request is still pending, nothing is cleared or
		// sent.
		ChangeRankType(m_curType);
		return false;
	}

	bool UpdateLikeCount(IEvent evt)
	{
		ObjMap mapObj = (ObjMap)evt.GetParam1();
		// A row matches only on both MapID and DesignerID. Unlike the other handlers here, this
		// one returns true.
		UILevelCustomRankItem item = m_itemList.Find(x => x.m_mapObj.MapID.Equals(mapObj.MapID) && x.m_mapObj.DesignerID.Equals(mapObj.DesignerID));
		if (item != null) {
			item.UpdateLikeCount((int)mapObj.LikeNum);
		}
		return true;
	}
	
	void Clear()
	{
		// Stopping coroutines comes before nulling the capture collections, so a pending
		// SaveCapture, SetNextCapture or DeleayShowLevel never runs against the emptied state.
		StopAllCoroutines();
		if(m_rankScrollGrid != null)
		{
			NGUITools.DestroyChildren(m_rankScrollGrid.m_grid.transform);
			m_rankScrollGrid.m_grid.Reposition();
			m_rankScrollGrid.m_scrollView.ResetPosition();
		}
		
		m_captureList.Clear();
		m_itemList.Clear();
		m_dataList.Clear();

		if (m_noCaptureList != null) {
			m_noCaptureList.Clear();
			m_noCaptureList = null;
		}
		if (m_customMapCaptures != null) {
			m_customMapCaptures.Clear();
			m_customMapCaptures = null;
		}
	}

	/// <summary>
	/// Clears and reloads when the type changes or no request is pending. Example: on
	/// MyCustomLevels with its request pending, ChangeRankType(MyCustomLevels) does nothing.
	/// ChangeRankType(HottestRank) instead clears, sets the hottest flag, drops the own-maps flag
	/// and sends the ranking request. Types other than the two tabs only clear.
	/// </summary>
	public void ChangeRankType(UILevelCustomRankType type)
	{
		if (type != m_curType || (!m_waitingHottestCustomMap && !m_waitingMyCustomMap))
		{
			m_createBtn = null;
			m_curType = type;
			Clear();
		}
		
		switch (m_curType)
		{
		case UILevelCustomRankType.MyCustomLevels:
				if(!m_waitingMyCustomMap)
				{
					m_waitingMyCustomMap = true;
					m_waitingHottestCustomMap = false;
					ShowMyLocalLevel();
					break;
				}
				else
				{
					break;
				}
		case UILevelCustomRankType.HottestRank:
				if(!m_waitingHottestCustomMap)
				{
					m_waitingHottestCustomMap = true;
					m_waitingMyCustomMap = false;
					ShowHottestCustomLevelRank();
				    break;
				}
				else
				{
					break;
				}
		default:
			break;
		}
	}
	
	void ShowMyLocalLevel()
	{
		// The create button goes into the grid before the request is sent, so the response's rows
		// come after it.
		m_createBtn = Instantiate(m_createMapPrefab) as UICreateNewCustomLevelBtn;
		m_createBtn.FillData(m_maxMapCount);
		m_createBtn.transform.parent = m_rankScrollGrid.m_grid.transform;
		m_createBtn.transform.localScale = Vector3.one;
		m_createBtn.gameObject.SetActive(true);
		
		m_rankScrollGrid.m_grid.Reposition();
		m_rankScrollGrid.m_scrollView.ResetPosition();
		
		CSMsgReqBody reqBody = new CSMsgReqBody();
		int protoId = CSProtoExtension.Construct(reqBody,typeof(CSReqCheckCustomLevels));
		reqBody.CheckCustomLevels.type = 1;
		GameSystem.NetSys.SendMsg(reqBody,protoId,0);
	}
	
	void ShowHottestCustomLevelRank()
	{
		Debugger.LogWarning("[tovan] 刷新排行榜");
		CSMsgReqBody reqBody = new CSMsgReqBody();
		int protoId = CSProtoExtension.Construct(reqBody,typeof(CSReqHottestCustomLevelRanking));
		CSReqHottestCustomLevelRanking info = reqBody.HottestCustomLevelRanking;
		// Requests the ranking starting at index 0.
		info.index = 0;
		GameSystem.NetSys.SendMsg(reqBody,protoId,0);
	}

	/// <summary>
	/// Lists each .bytes file in StoryLevelPath. The file name with ".bytes" removed serves as both
	/// file and map name, and DesignerID is -999.
	/// </summary>
	void ShowStoryLevel()
	{
		m_dataList.Clear();
		DirectoryInfo folder = new DirectoryInfo(Singleton<CommonConstant>.Instance.StoryLevelPath);
		foreach (FileInfo file in folder.GetFiles("*.bytes"))
		{
			ObjMap objMap = new ObjMap();
			objMap.FileName = file.Name.Replace(".bytes",string.Empty);
			objMap.DesignerID = -999;
			objMap.MapName= file.Name.Replace(".bytes",string.Empty);
			LevelCustomRankItemData item = new LevelCustomRankItemData();
			item.m_objMap = objMap;
			m_dataList.Add(item);
		}
		
		m_rankScrollGrid.m_prefab = m_rankItemPrefab;
		CreateLevels();
	}
}
