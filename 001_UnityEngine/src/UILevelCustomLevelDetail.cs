/*
 * Detail panel for one custom map, opened by a ShowCustomLevelDetail event whose parameter is a
 * CustomLevelDetailInfo. OnShowed stores the map object and rank type, picks which buttons appear,
 * and fills the labels and screenshot; OnHided clears them. Button clicks send requests to delete,
 * like, upload or enter a map, or open the editor, and the matching server responses arrive
 * through the event map. A successful enter response builds a BattleMapController and raises
 * OnEnterSelectedLevel, which starts the battle.
 */
using System;
using UnityEngine;
using System.Text;

public class UILevelCustomLevelDetail : UIBase
{
    public UITexture m_authorIcon;
    public DaldanexLabel m_authorName;
    public DaldanexLabel m_mapName;
    public DaldanexLabel m_rank;
    public UITexture m_capture;

    public UIGrid m_btnGrid;
    public UIButton m_startChallenge;           //开始挑战
    public UIButton m_modify;                   //修改（下级修改，残局关回退）
    public UIButton m_uploadMap;                //上传
    public UIButton m_return;
    public UIButton m_deleteMap;                //删除地图
    public UIButton m_likeBtn;
	public DaldanexLabel  m_likenum;
    public DaldanexLabel m_remainFreeMatch;
    MapDataInfo m_mapData;
    /// <summary>
    /// The map currently shown. OnHided sets it to null, and handlers that can run after hiding,
    /// such as SetCapture, DeleteMap and OnRespLikeCustomMap, test it first.
    /// </summary>
    ObjMap m_mapObj;
    UILevelCustomRankType m_curRankType;

    /// <summary>
    /// Server responses are routed by the protocol id of the response type, while UI requests use
    /// game event ids.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)EGameEventID.ShowCustomLevelDetail,Show),
            new SysEventData((int)EGameEventID.HideCustomLevelDetail,Hide),
            new SysEventData((int)EGameEventID.UploadCustomMap,OnUploadMapSucceed),
            new SysEventData((int)EGameEventID.CanUploadCustomMap,OnRespCanUploadCustomMap),
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResLikeCustomMap)),OnRespLikeCustomMap),
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResDeleteCustomMap)),HandleResponseDeleteCustomMap),
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResEnterCustomLevel)),OnRespEnterCustomLevel)
        };
    }

    // Use this for initialization
    protected override void OnStarted()
    {
        UIEvents();
        // The panel starts hidden, after the click handlers are attached.
        Hide(null);
    }
    protected override void OnDestroyed() { }
    protected override void OnShowed(IEvent evt)
    {
        CustomLevelDetailInfo customLevelDetailInfo = (CustomLevelDetailInfo)evt.GetParam1();
        m_mapObj = customLevelDetailInfo.m_mapObj;
        m_mapData = customLevelDetailInfo.m_mapData;
        m_curRankType = customLevelDetailInfo.m_rankType;
        // Buttons are set before the labels because EnableButtons reads m_mapObj, which was just
        // assigned.
        EnableButtons(m_curRankType);
        string authorName = m_mapObj.DesignerName;
        // A map without a designer name shows the designer id instead; for example, id 1024
        // becomes "1024".
        if (string.IsNullOrEmpty (authorName))
		{    
			int designerId = m_mapObj.DesignerID;
			authorName = designerId.ToString ();		
		}
        m_authorName.Text = authorName;
        m_mapName.Text = m_mapObj.MapName;
		m_likenum.Text = m_mapObj.LikeNum.ToString();
        m_rank.Text = m_mapObj.Rank.ToString();
        SetCapture();
    }

    /// <summary>
    /// Shows the map's saved screenshot. When no image loads, the map id and this method are handed
    /// to the rank content panel as a callback. The null check at the top covers a callback that
    /// arrives after the panel was hidden.
    /// </summary>
    private void SetCapture()
    {
        
        if (m_mapObj == null)
        {
            return;
        }
        Texture2D tex = MapEditorTools.LoadIcon(m_mapObj.FileName);
        if (tex != null)
        {
            m_capture.mainTexture = tex;
        }
        else
        {
            GameObject.FindObjectOfType<UILevelCustomRankContent>().AddNoCaptureItem(m_mapObj.MapID, SetCapture);
        }
    }


    private void EnableButtons(UILevelCustomRankType rankType)
    {
        // The return button is hidden only for match levels.
        m_return.gameObject.SetActive(rankType != UILevelCustomRankType.MatchLevel);
        // Modify is considered only for maps with no server id or maps marked Redesign; otherwise
        // it keeps the hidden state set by OnHided. For example, an uploaded map not marked
        // Redesign in MyCustomLevels shows delete but not modify.
        if (string.IsNullOrEmpty(m_mapObj.MapID) || m_mapObj.Redesign)
        {
            m_modify.gameObject.SetActive(rankType == UILevelCustomRankType.MyCustomLevels
                                       || rankType == UILevelCustomRankType.StoryLevel);
        }
        m_deleteMap.gameObject.SetActive(rankType == UILevelCustomRankType.MyCustomLevels);
        m_startChallenge.gameObject.SetActive(rankType == UILevelCustomRankType.MatchLevel);
        m_uploadMap.gameObject.SetActive(m_mapObj.CanUpload);
        // The grid is repositioned after the toggles so the visible buttons close the gaps left by
        // hidden ones.
        m_btnGrid.Reposition();
    }


    /// <summary>
    /// Resets the fields and hides the modify, delete and challenge buttons; the return and upload
    /// buttons are set again on the next show.
    /// </summary>
    protected override void OnHided(IEvent evt)
    {
        m_mapObj = null;
        m_authorIcon = null;
        m_authorName.Text = string.Empty;
        m_mapName.Text = string.Empty;
		m_likenum.Text="0";
        m_rank.Text = string.Empty;
        m_capture.mainTexture = null;
        m_modify.gameObject.SetActive(false);
        m_deleteMap.gameObject.SetActive(false);
        m_startChallenge.gameObject.SetActive(false);
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_return.gameObject).onClick = delegate (GameObject param0)
        {
            Hide(null);
        };
        UIEventListener.Get(m_uploadMap.gameObject).onClick = delegate (GameObject param0)
        {
            OnClick_UploadMap();
        };
        UIEventListener.Get(m_deleteMap.gameObject).onClick = delegate (GameObject param0)
        {
            OnClick_ShowDeleteMapPopFrame();
        };
        UIEventListener.Get(m_modify.gameObject).onClick = delegate (GameObject param0)
        {
            OnClick_MotifyMap();
        };
        UIEventListener.Get(m_startChallenge.gameObject).onClick = delegate (GameObject param0)
        {
            OnClick_Challenge();
        };
        UIEventListener.Get(m_likeBtn.gameObject).onClick = delegate (GameObject param0)
        {
            OnClick_Like();
        };
    }


    /// <summary>
    /// Upload is a two-step exchange. This call asks the upload handler whether the map may be
    /// uploaded. The CanUploadCustomMap event then reaches OnRespCanUploadCustomMap, which sends
    /// the map, and the UploadCustomMap event hides this panel.
    /// </summary>
    void OnClick_UploadMap()
    {
        if (m_mapObj.CanUpload)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowLoadingMask));
            Debugger.Log("[devA] 地图上传");
            UnitySingleton<UploadCustomMapHandler>.Instance.OnReqCheckCanUpload(m_mapObj.MapID);
        }
        else
        {
            Debugger.Log("[devA] 地图文件 {0} 不可上传", m_mapObj.FileName);
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowNoticeSmallFrame, "上传异常，当前地图不可上传"));
            // The flag is written back and the save is flushed, so EnableButtons keeps the upload
            // button hidden on later shows.
            m_mapObj.SetMapCanUpload(false);
            Singleton<GameSaver>.Instance.SaveToFile();
        }
    }

    private void OnClick_ShowDeleteMapPopFrame()
    {
        // Confirming deletes the map; cancelling only hides the popup.
        UIEventListener.VoidDelegate confirm = delegate(GameObject param0)
        {
            DeleteMap();
        };
        UIEventListener.VoidDelegate cancle = delegate (GameObject param0)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.HidePopFremeOfSure));
        };
        var popFrameData = new PopFrameData("是否删除地图", "已上传地图将会一并删除", confirm, cancle);
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowPopFrame, popFrameData));
    }

    /// <summary>
    /// 删除地图
    /// </summary>
    private void DeleteMap()
    {
        if (m_mapObj != null)
        {
            // The local record, map file and screenshot are removed only when the map manager held
            // this file name. The server delete request below is sent either way, using the
            // current MapID.
            if (Singleton<GameSaver>.Instance.Recoder.MapsManager.RemoveMapWithFileName(m_mapObj.FileName))
            {
                Singleton<GameSaver>.Instance.SaveToFile();
                string mapPath = string.Format("{0}{1}.bytes", Singleton<CommonConstant>.Instance.MyCustomMapPath, m_mapObj.FileName);
                string capturePath = string.Format("{0}{1}.jpg", Singleton<CommonConstant>.Instance.CapturePath, m_mapObj.FileName);
                MapEditorTools.DeleteFile(mapPath);
                MapEditorTools.DeleteFile(capturePath);
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowNoticeSmallFrame, "删除成功"));
            }
            string mapID = m_mapObj.MapID;
            var reqMsg = new csproto.CSMsgReqBody();
            int protocolID = csproto.CSProtoExtension.Construct(reqMsg, typeof(csproto.CSReqDeleteCustomMap));
            reqMsg.DeleteCustomMap.mapID = mapID;
            GameSystem.NetSys.SendMsg(reqMsg, protocolID, 0);
        }
        Hide(null);
        // RespCustomMaps is raised after the panel hides, whether or not a map was shown.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.RespCustomMaps));
    }

    /// <summary>
    /// 点赞按钮
    /// </summary>
    private void OnClick_Like()
    {
        // A map with an empty MapID gets a notice, and no request is built.
        if (string.IsNullOrEmpty(m_mapObj.MapID))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowNoticeSmallFrame, "该关卡没有上传,不能点赞"));
            return;
        }
        var reqMsg = new csproto.CSMsgReqBody();
        int protocolID = csproto.CSProtoExtension.Construct(reqMsg, typeof(csproto.CSReqLikeCustomMap));
        reqMsg.LikeCustomMap.mapId = m_mapObj.MapID;
        GameSystem.NetSys.SendMsg(reqMsg, protocolID, 0);
    }

    /// <summary>
    /// 点击修改地图，打开编辑器
    /// </summary>
    void OnClick_MotifyMap()
    {   
        // Only the map's designer can modify it; for anyone else the click does nothing.
        if (m_mapObj.DesignerID == Singleton<GameSaver>.Instance.Recoder.PlayerID)
        {
            ModifyMyCustomMap();
        }
    }

    void ModifyMyCustomMap()
    {
        string filePath = Singleton<CommonConstant>.Instance.MyCustomMapPath + m_mapObj.FileName;
        // The map file is stored as the custom map path plus the file name plus ".bytes", the same
        // path DeleteMap removes.
        if (System.IO.File.Exists(filePath + ".bytes"))
        {
            EnterCustomMap(m_mapObj.FileName);
        }
        else
        {
            Debugger.LogError("[devA] 本地找不到文件 {0}", m_mapObj.FileName);
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowNoticeSmallFrame, "无法打开文件"));
        }
    }

    /// <summary>
    /// 点击开始挑战按钮
    /// </summary>
    void OnClick_Challenge()
    {
        // The waiting mask stays up until OnRespEnterCustomLevel either starts the battle or hides
        // it.
        OnReqEnterCustomLevel(m_mapObj.MapID);
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowWaitingMask));
    }

    #region 服务器返回
    private bool OnRespEnterCustomLevel(IEvent evt)
    {
        // On success, the remaining diamonds are written to the bag. When map data is present, the
        // battle starts and the waiting mask is left up; in every other case the mask is hidden
        // here.
        csproto.CSMsgResBody body = ((CSMsgResponse)evt.GetParam1()).Body;
        if (body.EnterCustomLevel.result == csproto.Result.Hucs_SUCCESS)
        {
            var itemSend = body.EnterCustomLevel.diamondRemain;
            if (itemSend != null)
            {
                Singleton<GameSaver>.Instance.Recoder.Bag.UpdateItem((int)itemSend.id, (int)itemSend.count);
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowAssetChange));
            }
            MapDataInfo serverMapData = body.EnterCustomLevel.mapData;
            if (serverMapData != null)
            {

                string encodedMapName = serverMapData.MapName;

                // The map name arrives as Base64 of UTF-8 bytes; for example, "QUJD" decodes to
                // "ABC". Convert.FromBase64String throws a FormatException on malformed input.
                byte[] bytes = Convert.FromBase64String(encodedMapName);

                string name = Encoding.UTF8.GetString(bytes);

                serverMapData.MapName = name;

                BattleMapController customMap = new BattleMapController();
                customMap.MapData = serverMapData;
                // MapID comes from the shown map, not from the response, so m_mapObj must still be
                // set when the reply arrives.
                customMap.MapID = m_mapObj.MapID;

                UnitySingleton<GameDataManager>.Instance.CustomMapChallenged(m_mapObj.MapName, m_mapObj.MapLevel, m_mapObj.MatchType);
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.OnEnterSelectedLevel, customMap));
                return false;
            }
        }
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.HideWaitingMask));

        return false;

    }

    /// <summary>
    /// 客户端验证成功后上传自定义地图回调
    /// </summary>
    private bool OnUploadMapSucceed(IEvent evt)
    {
        Hide(null);

        return false;
    }

    /// <summary>
    /// 客户端发送自定义地图到服务器成功回调
    /// </summary>
    private bool OnRespCanUploadCustomMap(IEvent evt)
    {
        BattleMapController bMap = new BattleMapController();
        // The map is reloaded from its local file and its info recalculated before the upload
        // request; if the file cannot be loaded, nothing is sent.
        if (bMap.LoadCustomMapDataFile(m_mapObj.FileName))
        {
            bMap.CalculateCustomMapInfo(bMap.MapData);
            bMap.OnReqUploadCustomMapToServer();
        }
        return false;
    }

    private bool HandleResponseDeleteCustomMap(IEvent evt)
    {
        // The notice is shown for any delete response.
        var body = ((CSMsgResponse)evt.GetParam1()).Body;

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowNoticeSmallFrame, "删除成功"));
        return false;
    }

    /// <summary>
    /// 点赞回调
    /// </summary>
    private bool OnRespLikeCustomMap(IEvent evt)
    {
        csproto.CSMsgResBody body = ((CSMsgResponse)evt.GetParam1()).Body;
        csproto.CSResLikeCustomMap msg = body.LikeCustomMap;
        // The like count from the server replaces the local one, and the updated map object is
        // broadcast with OnResLikeCustomMap. If the panel was hidden in the meantime, nothing
        // changes.
        if (m_mapObj != null)
        {
            m_mapObj.LikeNum = msg.likeCount;
            m_likenum.Text = m_mapObj.LikeNum.ToString();

            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.OnResLikeCustomMap, m_mapObj));
        }
        return false;
    }
    #endregion

    #region 向服务器发送信息
    /// <summary>
    /// Sends only the map id; the reply is handled by OnRespEnterCustomLevel through the event map.
    /// </summary>
    public void OnReqEnterCustomLevel(string mapID)
    {
        var reqMsg = new csproto.CSMsgReqBody();
        int protocolID = csproto.CSProtoExtension.Construct(reqMsg, typeof(csproto.CSReqEnterCustomLevel));
        reqMsg.EnterCustomLevel.mapId = mapID;
        GameSystem.NetSys.SendMsg(reqMsg, protocolID, 0);
    }

    #endregion

    #region 进入新地图编辑
    /// <summary>
    /// 进入残局
    /// </summary>
    /// <param name="fileName"></param>
    private void EnterCustomMap(string fileName)
    {
        if (m_mapObj == null)
        {
            return;
        }
        // Upload permission is cleared and saved before the file is loaded, even if the load then
        // fails.
        m_mapObj.SetMapCanUpload(false);
        Singleton<GameSaver>.Instance.SaveToFile();
        BattleMapController customMap = new BattleMapController();

        if ( customMap.LoadCustomMapDataFile(fileName) )
        {
            customMap.MapID = m_mapObj.MapID;
            // Coming from ModifyMyCustomMap, this check has already passed, so that path always
            // opens the editor. The else branch sends an enter request and starts the battle with
            // the local map data.
            if (m_mapObj.DesignerID == Singleton<GameSaver>.Instance.Recoder.PlayerID)
            {
                Debugger.LogDebug("[devA] 玩家自制地图,进入编辑器");
                customMap.m_isInEditor = true;
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.ShowEditorMenue, customMap));
            }
            else
            {
                OnReqEnterCustomLevel(m_mapObj.MapID);
                UnitySingleton<GameDataManager>.Instance.CustomMapChallenged(m_mapObj.MapName, m_mapObj.MapLevel, m_mapObj.MatchType);
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventID.OnEnterSelectedLevel, customMap));
            }
        }
        else
        {
            Debugger.LogError("[devA] 本地无法找到文件 {0}", fileName);
        }
    }
    #endregion
}


/// <summary>
/// Parameter of ShowCustomLevelDetail; this panel reads only the map object, the map data and the
/// rank type.
/// </summary>
public class CustomLevelDetailInfo
{
    public ObjMap m_mapObj;
    public UILevelCustomRankType m_rankType;
    public int m_remainMatchTime;
    public int m_maxMatchTime;
    public int m_matchPrice;
    public MapDataInfo m_mapData;
}
