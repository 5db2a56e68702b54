/*
 * Handles daily sign-in. Sign raises EVT_SIGN and sends a CSReqSign request carrying a double
 * flag. OnRespSign, registered in Awake for CSResSign and removed in OnDestroy, applies the
 * server's answer. On success it updates the sign record, items and head icons, shows a tip and
 * reports analytics; results 0 and 2 show their own tips. m_isDouble carries the flag from request
 * to response.
 */
using UnityEngine;
using System.Collections.Generic;
using csproto;

public class SignCtrl : UnitySingleton<SignCtrl>
{
    public UISignActivity m_uiSignActivity;

    string m_signSuccessStr = string.Empty;
    string m_signFailedStr = string.Empty;
    string m_signRepeatedStr = string.Empty;

    /// <summary>
    /// Keyed by DAY. Dictionary.Add throws if two table rows share the same DAY.
    /// </summary>
    Dictionary<int, SIGN_ACTIVITY_DATA> m_allSignActivities;

    /// <summary>
    /// SendSignReq stores this flag and the response handler reads it. A second request sent before
    /// the first reply arrives overwrites it.
    /// </summary>
    bool m_isDouble = false;

    public override void Awake()
    {
        Debugger.LogDebug("[jorin] SignCtrl Awake()");

        AddCSProtocolEventListener();

        LoadAllSignActivity();

        LoadTipsString();
    }

    void OnDestroy()
    {
        DetachCSProtocolEventListener();
    }

    void AddCSProtocolEventListener()
    {
        GameSystem.EventMgr.AddListener((int)csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResSign)), OnRespSign);
    }

    void DetachCSProtocolEventListener()
    {
        GameSystem.EventMgr.DetachListener((int)csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResSign)), OnRespSign);
    }

    void LoadAllSignActivity()
    {
        m_allSignActivities = new Dictionary<int, SIGN_ACTIVITY_DATA>();

        foreach (var d in DICT_SIGN_ACTIVITY.Para.Values)
        {
            m_allSignActivities.Add(d.DAY, d);
        }
    }

    void LoadTipsString()
    {
        m_signSuccessStr = DICT_COMMON_LABEL.Para[56].DESCRIPTION;
        m_signFailedStr = DICT_COMMON_LABEL.Para[57].DESCRIPTION;
        m_signRepeatedStr = DICT_COMMON_LABEL.Para[58].DESCRIPTION;
    }

    public void Sign(bool isDouble)
    {
        Debugger.LogDebug("[jorin] SignCtrl Sign()");
        // EVT_SIGN is raised before the request goes out, whatever the server later answers.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_SIGN));

        SendSignReq(isDouble);
    }

    void SendSignReq(bool isDouble)
    {
        m_isDouble = isDouble;

        var msg = new csproto.CSMsgReqBody();
        int msgID = (int)msg.Construct(typeof(csproto.CSReqSign));

        //发送签到协议
        msg.Sign.isDouble = (uint)(m_isDouble ? 1 : 0);

        GameSystem.NetSys.SendMsg(msg, (CSProtocalDef)msgID);
    }

    bool OnRespSign(IEvent evt)
    {
        //响应处理.
        var response = ((CSMsgResponse)evt.GetParam1());
        var rsp = response.Body;

        // Result codes: 1 means success, 0 failure and 2 already signed. Any other value shows no
        // tip but still reaches the UI and currency refresh below.
        if (rsp.Sign.result == 1)
        {
            //服务器收到同步请求，玩家在线操作消息的基础数据通过此协议同步.
            int signedDay = (int)rsp.Sign.SignRecord.signedDays;
            int lastSignTime = (int)rsp.Sign.SignRecord.lastSignTime;
            Singleton<GamePlayer>.Instance.UpdateSignRecord(signedDay, lastSignTime);

            //道具奖励
            foreach (var item in rsp.Sign.ItemRewards)
            {
                Singleton<GamePlayer>.Instance.PlayerObj.UpdateItem((int)item.ID, (int)item.Count);

                // Runs once per reward item, so the coin display is refreshed as many times as
                // there are items.
                m_uiSignActivity.UpdateCoins(m_isDouble);
            }

            //图标奖励
            foreach (var icon in rsp.Sign.HeadIconRewards)
            {
                Singleton<GamePlayer>.Instance.PlayerObj.UpdateHeadIcon((int)icon.ID, (int)icon.Status, (int)icon.ADCount);
            }

            //签到成功
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_TipsMessage, m_signSuccessStr));

            //发送talkingdata
            SendTalkingData();
        }
        else if (rsp.Sign.result == 0)
        {
            //签到失败
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_TipsMessage, m_signFailedStr));
        }
        else if (rsp.Sign.result == 2)
        {
            //重复签到
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_TipsMessage, m_signRepeatedStr));
        }

        // This runs for every result, so m_uiSignActivity must be assigned before any response
        // arrives.
        m_uiSignActivity.UpdateSignState();
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_UpdateSignState));
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventDef.EVT_UpdateCurrency));

        return false;
    }

    void SendTalkingData()
    {
        int signedDay = Singleton<GamePlayer>.Instance.PlayerObj.Sign.SignedDay;

        SIGN_ACTIVITY_DATA signActivity = null;

        // Days with no table row report nothing, including the Sign analytics call.
        if (DICT_SIGN_ACTIVITY.Para.TryGetValue(signedDay, out signActivity))
        {
            UnitySingleton<GameDataManager>.Instance.Sign(signedDay, m_isDouble);

            if (signActivity.REWARD_TYPE == 1)   //1=道具
            {
                int itemId = signActivity.REWARD;
                int itemCount = signActivity.REWARD_COUNT;

                if (m_isDouble)
                {
                    // Doubling is applied only to the reported count: REWARD_COUNT 50 is reported
                    // as 100.
                    itemCount *= 2;
                }

                UnitySingleton<GameDataManager>.Instance.GameItemReceived(itemId.ToString(), itemCount, "签到奖励");
            }
        }
    }
}
