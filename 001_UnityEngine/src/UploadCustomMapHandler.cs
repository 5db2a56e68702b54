/*
 * Singleton that handles the server's replies when a player uploads a map they built.
 * OnReqCheckCanUpload asks whether another upload is allowed. A success answer raises
 * DISPLAY_CUSTOM_UPLOADMAP; any other answer shows a prompt and raises DISPLAY_MAP_DESIGN_SWITCH.
 * The upload response is handled on its own: on success the map is stored as uploaded, the save
 * file is written and the upload is reported; each failure code gets its own prompt. Both
 * listeners are added in Start and removed in OnDestroy.
 */
using csproto;
using UnityEngine;

public class UploadCustomMapHandler : UnitySingleton<UploadCustomMapHandler>
{
    void Start()
    {
        GameSystem.EventMgr.AddListener(CSProtoExtension.GetProtocolID(typeof(CSResUploadCustomLevel)), OnRespUploadCustomLevel);
        GameSystem.EventMgr.AddListener(CSProtoExtension.GetProtocolID(typeof(CSResCheckCanUploadCustomMap)), OnRespCheckCanUploadCustomMap);
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(CSProtoExtension.GetProtocolID(typeof(CSResUploadCustomLevel)), OnRespUploadCustomLevel);
        GameSystem.EventMgr.DetachListener(CSProtoExtension.GetProtocolID(typeof(CSResCheckCanUploadCustomMap)), OnRespCheckCanUploadCustomMap);
    }

    public void OnReqCheckCanUpload(string mapID)
    {
        var reqBody = new CSMsgReqBody();
        int protocolID = reqBody.Construct(typeof(CSReqCheckCanUploadCustomMap));
        // Construct runs first and yields the protocol ID sent with the message. mapID is then
        // filled in on the body's CanUploadCustomMap part.
        reqBody.CanUploadCustomMap.mapID = mapID;
        GameSystem.NetSys.SendMsg(reqBody, protocolID);
    }

    /// <summary>
    /// Shared failure path for both responses. It shows the message as a follow prompt, then raises
    /// DISPLAY_MAP_DESIGN_SWITCH.
    /// </summary>
    void OnUploadCustomMapFailed(string message)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.FOLLOW_MESSAGE_PROMPT, message));
        GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.DISPLAY_MAP_DESIGN_SWITCH));
    }


    bool OnRespCheckCanUploadCustomMap(IEvent evt)
    {
        CSMsgResponse msgResponse = (CSMsgResponse)evt.GetParam1();
        var msgBody = msgResponse.Body;
        var resCheck = msgBody.CanUploadCustomMap;
        Debugger.LogWarning("-><color=#FF11FF> [jorv] Can I Upload New Custom Map? {0}</color>", resCheck.result == Result.RESULT_SUCCEED);
        if (resCheck.result == Result.RESULT_SUCCEED)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.DISPLAY_CUSTOM_UPLOADMAP));
        }
        else
        {
            Debugger.LogError("[jorv] 上传失败，上传地图数量达到上限");
            OnUploadCustomMapFailed("上传失败，上传地图数量达到上限");
        }
        return false;
    }


    bool OnRespUploadCustomLevel(IEvent evt)
    {
        var netEvent = evt as NetEvent;
        Debugger.LogDebug("[jorv] OnRespUploadMapDataHandler  netEvent = {0}", netEvent.GetKey());
        CSMsgResponse msgResponse = netEvent.GetParam1() as CSMsgResponse;
        var msgBody = msgResponse.Body;
        var retMsg = msgBody.UploadCustomLevel;
        if (retMsg.result == CSResUploadCustomLevel.UploadResult.UPLOAD_RES_SUCESS)
        {
            Debugger.LogWarning("[jorv] 上传地图文件成功");
            var csInfo = retMsg.customLevelInfo;
            // The server's level info is wrapped in an ObjMap and marked HadUpLoad before the
            // self-designed map list is updated, so the stored copy records it as uploaded. The
            // save file is written right after that update.
            ObjMap mapInfo = new ObjMap(csInfo);
            mapInfo.State = MapDataState.HadUpLoad;
            Singleton<GameSaver>.Instance.Recoder.MapsManager.UpdateMapsDesignedBySelf(mapInfo);
            Singleton<GameSaver>.Instance.SaveToFile();
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEventID.FOLLOW_MESSAGE_PROMPT, "上传成功！"));
            // This is reported after saving, with the map name and the complexity value taken from
            // the server's level info.
            GameDataManager.Instance.CustomMapUploaded(mapInfo.MapName, csInfo.complexity);
        }
        else if (retMsg.result == CSResUploadCustomLevel.UploadResult.UPLOAD_RES_STAR_NOT_ENOUGH)
        {
            Debugger.LogError("[jorv] 地图信息上传失败，星星数不足3颗");
            var message = "地图上传失败，星星数不足3颗";
            OnUploadCustomMapFailed(message);
        }
        else if (retMsg.result == CSResUploadCustomLevel.UploadResult.UPLOAD_RES_INFO_UPLOADED_BUT_FILE_SERVER_NOT_FIND_FILE)
        {
            Debugger.LogError("[jorv] 地图信息上传失败，文件服务器找不到文件");
            var message = "地图上传失败，地图文件上传错误";
            OnUploadCustomMapFailed(message);
        }
        else
        {
            Debugger.LogError("[jorv] 地图信息上传失败");
            var message = "地图上传失败";
            OnUploadCustomMapFailed(message);
        }
        return false;
    }

}
