/*
 * Reports player and game activity to the TalkingData game-analytics SDK and writes each report to
 * the debug log. Start initializes the SDK once. Account then creates the SDK account object and
 * stores it with its ID in m_account and m_accountID. OnPlayerLevelUp, CharNamed and CharRenamed
 * act only after Account has run, and ChargeRequest builds its order IDs from m_accountID. The
 * remaining methods forward currency, item and mission events directly, or build custom events.
 * Most custom events pass small arrays of key/value pairs through AddEvent, which turns them into
 * the dictionary the SDK takes.
 */
using System;
using System.Collections.Generic;
using TalkingData;

/// <summary>
/// Unity singleton component: Unity calls Start once the component is live, and that is when the
/// SDK is initialized.
/// </summary>
public class GameDataManager : UnitySingleton<GameDataManager>
{
    #region Private View Variables

    /// <summary> Custom struct to record event args.  </summary>
    private struct EventArgs
    {
        /// <summary>
        /// Key/value pair for one custom-event attribute. Because the nested type is named
        /// EventArgs, inside this class it takes precedence over System.EventArgs, even with `using
        /// System;` present.
        /// </summary>
        public string   m_evtKey;
        /// <summary>
        /// Typed object, but every caller here passes a string, converting numbers and bools with
        /// ToString first.
        /// </summary>
        public object   m_evtValue;
    }
    #endregion

    #region Private Variables
    /// <summary>
    /// TalkingData 的应用ID
    /// </summary>
    public string m_talkingDataID = "";

    /// <summary>
    /// 登陆渠道
    /// </summary>
    public string m_channel = "";

    /// <summary>
    /// 游戏帐户
    /// </summary>
    private TDGAAccount m_account = null;
    /// <summary>
    /// 帐户
    /// </summary>
    private string m_accountID = null;
    #endregion

    #region Unity lifecycle
    // Use this for initialization
    void Start ()
    {
        // Start assigns both public fields, so any values set on the component before it starts
        // are replaced.
        m_talkingDataID = "YOUR_TALKINGDATA_APP_ID";
        m_channel = "Android";

        Debugger.Log("<color=#FF0000> [TalkingData] 初始化  TalkingData ID = {0} 登陆渠道 = {1} </color>", m_talkingDataID, m_channel);
        // The SDK is started with the ID and channel just assigned, and the two log lines bracket
        // the call.
        TalkingDataGA.OnStart(m_talkingDataID, m_channel);
        Debugger.Log("<color=#FF0000> [TalkingData] 初始化结束 </color>");
    }
    #endregion

    #region GameDate Tracking

    /// <summary>
    /// 统计玩家帐户
    /// </summary>
    /// <param name="accountID">客户帐号ID</param>
    /// <param name="accountName">玩家昵称</param>
    /// <param name="serverName">服务器名</param>
    /// <param name="loginPlatform">登陆平台</param>
    public void Account(string accountID = null, string accountName = "Guest", string serverName = "Single", string loginPlatform = "")
    {
        //如果没有帐号信息  产生游戏号
        m_accountID = accountID;
        // A null or empty ID falls back to the SDK's device ID. Calling Account() with every
        // default therefore tracks the device ID with name "Guest", server "Single" and the
        // default account type.
        if (string.IsNullOrEmpty(accountID))
        {
            m_accountID = TalkingDataGA.GetDeviceId();
        }

        //创建帐户
        m_account = TDGAAccount.SetAccount(m_accountID);

        //玩家帐户类型 
        //默认（1）
        AccountType accountType = TalkingData.AccountType.REGISTERED;

        // string.Equals here is ordinal and case-sensitive, so only the exact spellings "Wechat"
        // and "FaceBook" change the type; "wechat" or "" stay REGISTERED.
        if (string.Equals( loginPlatform, "Wechat"))
        {
            //微信（6）
            accountType = TalkingData.AccountType.WEIXIN;
        }
        else if (string.Equals(loginPlatform, "FaceBook"))
        {
            //Facebook （3）
            accountType = TalkingData.AccountType.QQ;
        }
        
        m_account.SetAccountType(accountType);

        //玩家昵称
        string accountName_ = accountName;
        m_account.SetAccountName(accountName_);

        //设置玩家年龄
        int age = 0;
        // The code has no age or gender to report, so fixed values (0 and UNKNOW) are sent.
        m_account.SetAge(age);

        // The level comes from the saved character record at the moment of the call, so
        // GameSaver's record must already be loaded. Later changes reach the SDK through
        // OnPlayerLevelUp.
        int level = Singleton<GameSaver>.Instance.Recoder.m_char.m_level;
        m_account.SetLevel(level);

        //设置玩家性别
        Gender gender = TalkingData.Gender.UNKNOW;
        m_account.SetGender(gender);

        //游戏服务器
        string gameServer = serverName;
        m_account.SetGameServer(gameServer);

        Debugger.Log("[TalkingData] 统计玩家帐户!! ID={0} Type={1} Name={2} Age={3} Level={4} Gender={5} ServerName={6}",
            m_accountID, accountType, accountName, age, level, gender.ToString(), gameServer);
    }

    /// <summary>
    /// 玩家升级
    /// </summary>
    public void OnPlayerLevelUp()
    {
        int level = Singleton<GameSaver>.Instance.Recoder.m_char.m_level;
        Debugger.Log("[TalkingData] 更新玩家等级{0}",level);

        // Before Account has run, m_account is null, so the level is only logged and not sent.
        if(m_account != null)
        {
            m_account.SetLevel(level);
        }
    }

    /// <summary>
    /// 充值请求
    /// </summary>
    /// <param name="iapId">充值内容</param>
    /// <param name="currencyAmount">充值金额(人民币)</param>
    /// <param name="currencyType">金额类型</param>
    /// <param name="virtualCurrencyAmount">充值数量</param>
    /// <param name="paymentType">支付渠道</param>
    /// <returns>订单ID</returns>
    public string ChargeRequest(string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        string timeStamp = Singleton<Utility>.Instance.GetTimeStamp();
        // Order ID is "<accountID>-<timestamp>-<n>", where n comes from Next(0,100) and so lies in
        // 0..99; for example "abc-12345-7". If Account has not run, m_accountID is null and
        // string.Format renders it as empty, giving "-12345-7".
        string orderID = string.Format("{0}-{1}-{2}", m_accountID, timeStamp, new System.Random().Next(0, 100));
        Debugger.Log("[TalkingData] 充值请求!! 订单号:{0} 购买内容:{1} 支付金额:{2} 金额类型:{3} 充值数量:{4} 支付渠道:{5}", orderID, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
        TDGAVirtualCurrency.OnChargeRequest(orderID, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
        // The caller keeps this ID and passes it to ChargeSuccess, which is how the SDK pairs the
        // request with its success.
        return orderID;
    }

    /// <summary>
    /// 充值成功
    /// </summary>
    /// <param name="orderID">订单ID</param>
    public void ChargeSuccess(string orderID)
    {
        Debugger.Log("[TalkingData] 充值成功!! 订单号:{0}", orderID);
        TDGAVirtualCurrency.OnChargeSuccess(orderID);
    }

    /// <summary>
    /// 追踪获赠的虚拟币
    /// </summary>
    /// <param name="virtualCurrencyAmount">数量</param>
    /// <param name="reason">原因</param>
    public void Reward(double virtualCurrencyAmount, string reason)
    {
        Debugger.Log("[TalkingData] 追踪获赠的虚拟币!! 数量:{0} 获赠原因:{1}", virtualCurrencyAmount, reason);
        TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, reason);
    }

    /// <summary>
    /// 记录付费点
    /// </summary>
    /// <param name="item">商品</param>
    /// <param name="itemNumber">数量</param>
    /// <param name="priceInVirtualCurrency">单价</param>
    public void ItemPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        Debugger.Log("[TalkingData] 记录付费点!! 商品:{0} 商品数量:{1} 商品单价:{2}", item, itemNumber, priceInVirtualCurrency);
        TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
    }

    /// <summary>
    /// 消耗物品或服务等
    /// </summary>
    /// <param name="item">商品</param>
    /// <param name="itemNumber">数量</param>
    public void ItemUse(string item, int itemNumber)
    {
        Debugger.Log("[TalkingData] 消耗物品或服务等!! 商品:{0} 商品数量:{1}", item, itemNumber);
        TDGAItem.OnUse(item, itemNumber);
    }

    /// <summary>
    /// 接受或进入
    /// </summary>
    /// <param name="missionId">任务ID</param>
    public void MissionBegin(string missionId)
    {
        Debugger.Log("[TalkingData] 接受或进入!! 任务ID:{0}", missionId);
        TDGAMission.OnBegin(missionId);
    }

    /// <summary>
    /// 任务完成
    /// </summary>
    /// <param name="missionId">任务ID</param>
    public void MissionCompleted(string missionId)
    {
        Debugger.Log("[TalkingData] 任务完成!! 任务ID:{0}", missionId);
        TDGAMission.OnCompleted(missionId);
    }

    /// <summary>
    /// 任务失败
    /// </summary>
    /// <param name="missionId">任务ID</param>
    /// <param name="failedCause">失败原因</param>
    public void MissionFailed(string missionId, string failedCause)
    {
        Debugger.Log("[TalkingData] 任务失败!! 任务ID:{0} 失败原因:{1}", missionId, failedCause);
        TDGAMission.OnFailed(missionId, failedCause);
    }

    /// <summary>
    /// 点击广告
    /// </summary>
    /// <param name="reason"></param>
    public void AdBegin(string reason)
    {
        // The event ID is a fixed string, and the only attribute is the reason under a single key.
        string eventID = string.Format("点击广告 AdBegin");

        //自定义事件属性
        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
        eventInfo.Add("原因", reason);

        Debugger.Log("[TalkingData] 点击广告!! eventID:{0} reason:{1}", eventID, reason);
        TalkingDataGA.OnEvent(eventID, eventInfo);
    }

    /// <summary>
    /// 广告结束
    /// </summary>
    /// <param name="result"></param>
    /// <param name="adScene"></param>
    public void AdFinished(string result , string adScene)
    {
        string eventID = string.Format("观看广告结束");

        //自定义事件属性
        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
        eventInfo.Add("结果", result);
        eventInfo.Add("广告场景", adScene);

        Debugger.Log("[TalkingData] 广告结束!! eventID:{0} result:{1}", eventID, result);
        TalkingDataGA.OnEvent(eventID, eventInfo);
    }

    /// <summary>
    /// 点击分享
    /// </summary>
    public void ShareBegin()
    {
        // Sends the event with an empty attribute dictionary; only the event itself is counted.
        string eventID = string.Format("点击分享");

        //自定义事件属性
        Dictionary<string, object> eventInfo = new Dictionary<string, object>();

        Debugger.Log("[TalkingData] 点击分享!! eventID:{0}", eventID);
        TalkingDataGA.OnEvent(eventID, eventInfo);
    }

    /// <summary>
    /// 分享成功
    /// </summary>
    public void ShareFinished(string state ,string platform )
    {
        string eventID = string.Format("分享成功");

        //自定义事件属性
        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
        eventInfo.Add("分享结果",state);
        eventInfo.Add("分享平台", platform);

        Debugger.Log("[TalkingData] 分享成功!! eventID:{0} 分享结果:{1} 分享平台:{2}", eventID,state, platform);
        TalkingDataGA.OnEvent(eventID, eventInfo);
    }

    /// <summary>
    /// 获得物品
    /// </summary>
    /// <param name="item">物品</param>
    /// <param name="itemNumber">数量</param>
    /// <param name="reason">获得原因</param>
    public void GameItemReceived(string item, int itemNumber, string reason)
    {
        string eventID = string.Format("获得道具（不包括游戏代币）");

        //自定义事件属性
        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
        eventInfo.Add("道具", item);
        // Counts are sent as strings, the same form AddEvent's callers use.
        eventInfo.Add("数量", itemNumber.ToString());
        eventInfo.Add("原因", reason);

        Debugger.Log("[TalkingData] 获得道具!! eventID:{0} 道具:{1} 获得数量:{2} 获得原因:{3}", eventID , item,itemNumber,reason);
        TalkingDataGA.OnEvent(eventID, eventInfo);
    }

    /// <summary>
    /// 消耗物品
    /// </summary>
    /// <param name="item">物品</param>
    /// <param name="itemNumber">数量</param>
    /// <param name="reason">消耗原因</param>
    public void GameItemUsed(string item , int itemNumber, string reason)
    {
        string eventID = @"消费道具（不包括游戏代币）";

        //自定义事件属性
        Dictionary<string, object> eventInfo = new Dictionary<string, object>();
        eventInfo.Add("道具", item);
        eventInfo.Add("数量", itemNumber.ToString());
        eventInfo.Add("原因",reason);

        Debugger.Log("[TalkingData] 消费道具!! eventID:{0} 道具:{1} 消耗数量:{2} 消耗原因:{3} ", eventID, item, itemNumber, reason);
        TalkingDataGA.OnEvent(eventID, eventInfo);
    }

    /// <summary>
    /// 玩家起名
    /// </summary>
    /// <param name="name">玩家名</param>
    public void CharNamed(string name)
    {
        // Only updates the SDK account name, and only once Account has created it; the saved
        // player name is not touched here.
        if (m_account != null)
        {
            Debugger.Log("[TalkingData] 玩家起名!! 玩家名:{0}", name);
            m_account.SetAccountName(name);
        }
    }

    /// <summary>
    /// 玩家改名
    /// </summary>
    /// <param name="name">玩家名</param>
    public void CharRenamed(string name)
    {
        // Same steps and log text as CharNamed; the two differ only in which caller reports the
        // name.
        if (m_account != null)
        {
            Debugger.Log("[TalkingData] 玩家起名!! 玩家名:{0}", name);
            m_account.SetAccountName(name);
        }
    }

    /// <summary>
    /// puzzle: the name the server has taken becomes the player's (the callers report it with CharNamed/CharRenamed)
    /// </summary>
    public void SetPlayerName(string name)
    {
        // Writes only to the saved record and reports nothing to the SDK.
        Singleton<GameSaver>.Instance.Recoder.PlayerName = name;
    }

    public void OnCharEventCompleted(string charEventID)
    {
        // ToString is called on charEventID, so a null ID throws here before any event is sent.
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "事件ID", m_evtValue = charEventID.ToString() },
        };

        AddEvent("随机事件(完成)", eventArgs);
    }

    public void OnAddRandomCardByAd(int addCount)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "增加卡牌数", m_evtValue = addCount.ToString() },
        };
        AddEvent("广告增加卡牌", eventArgs);
    }

    public void OnAddDiamondByAd(int diamondCount)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "钻石数", m_evtValue = diamondCount.ToString() },
        };
        AddEvent("看广告获得钻石", eventArgs);
    }

    public void OnBuyBuildingWithDiamond(int builidngID)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "建筑ID", m_evtValue = builidngID.ToString() },
        };
        AddEvent("建筑商店购买建筑", eventArgs);
    }

    public void OnRefreshBusinessman()
    {
        // An empty array still sends the event, because AddEvent rejects only a null array, not an
        // empty one.
        EventArgs[] eventArgs =
        {
        };
        AddEvent("刷新商人", eventArgs);
    }

    public void OnDailyMissionComplete(int missionID)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "日常任务ID", m_evtValue = missionID.ToString() },
        };
        AddEvent("每日任务(完成)", eventArgs);
    }

    public void OnUsedSkill(string skillBuilding)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "技能建筑名", m_evtValue = skillBuilding},
        };
        AddEvent("技能建筑(使用)", eventArgs);
    }

    public void OnUnlockCell(CellPosition cellPos, bool isDiamond)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "地块坐标", m_evtValue = string.Format("({0},{1})",cellPos.x, cellPos.z)},
            new EventArgs(){m_evtKey = "使用加速", m_evtValue = isDiamond.ToString() },
        };
        AddEvent("开垦地块", eventArgs);
    }

    public void OnUnlockArea(int areaID)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "区域ID", m_evtValue = areaID.ToString()},
        };
        AddEvent("解锁区域", eventArgs);
    }

    public void OnUnlockStage(int stageID)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "场景ID", m_evtValue = stageID.ToString() },
        };
        AddEvent("解锁场景", eventArgs);
    }

    public void OpenBriefcase(string briefcaseName, bool isDiamond)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "公文包", m_evtValue = briefcaseName},
            new EventArgs(){m_evtKey = "钻石购买公文包", m_evtValue = isDiamond.ToString()}
        };
        AddEvent("公文包", eventArgs);
    }

    // mines
    public void Sign(int signedDay, bool isDouble)
    {
        // Day count and the double flag both go out as text, e.g. 7 and true give "7" and "True".
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "签到天数", m_evtValue = signedDay.ToString() },
            new EventArgs(){m_evtKey = "双倍", m_evtValue = isDouble.ToString() },
        };
        AddEvent("签到", eventArgs);
    }

    // puzzle: the code-puzzle version's custom maps
    public void CustomMapCreated(string mapName)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "地图名", m_evtValue = mapName},
        };
        AddEvent("创建自制地图", eventArgs);
    }

    /// <summary>
    /// The uint complexity is converted to text like the other numeric attributes.
    /// </summary>
    public void CustomMapUploaded(string mapName, uint complexity)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "地图名", m_evtValue = mapName},
            new EventArgs(){m_evtKey = "复杂度", m_evtValue = complexity.ToString()},
        };
        AddEvent("上传自制地图", eventArgs);
    }

    public void CustomMapChallenged(string mapName, int mapLevel, int matchType)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "地图名", m_evtValue = mapName},
            new EventArgs(){m_evtKey = "地图等级", m_evtValue = mapLevel.ToString()},
            new EventArgs(){m_evtKey = "匹配类型", m_evtValue = matchType.ToString()},
        };
        AddEvent("挑战自制地图", eventArgs);
    }

    public void CustomMapChallengeSuccess(string mapName, int stars)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "地图名", m_evtValue = mapName},
            new EventArgs(){m_evtKey = "星数", m_evtValue = stars.ToString()},
        };
        AddEvent("挑战自制地图成功", eventArgs);
    }

    public void CustomMapChallengeFailed(string mapName, string failedCause)
    {
        EventArgs[] eventArgs =
        {
            new EventArgs(){m_evtKey = "地图名", m_evtValue = mapName},
            new EventArgs(){m_evtKey = "失败原因", m_evtValue = failedCause},
        };
        AddEvent("挑战自制地图失败", eventArgs);
    }

    /// <summary>
    /// Shared sender for the custom events above: it copies the pairs into a dictionary and builds
    /// one log line listing them.
    /// </summary>
    private void AddEvent(string eventID, EventArgs[] eventArgs)
    {
        // Nothing is sent for a null or empty event ID or a null array.
        if (string.IsNullOrEmpty(eventID) || eventArgs == null) return;

        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        string str = string.Format("[TalkingData] 发送事件 eventID = {0} \n", eventID);
        for (int index = 0; index < eventArgs.Length; index++)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each array must use
            // distinct keys.
            dictionary.Add(eventArgs[index].m_evtKey, eventArgs[index].m_evtValue);
            str += string.Format("evtKey = {0}  evtValue = {1}", eventArgs[index].m_evtKey, eventArgs[index].m_evtValue);
        }
        Debugger.Log(str);

        // The event is sent only after the whole array has been copied; a throw in the loop stops
        // it from being sent.
        TalkingDataGA.OnEvent(eventID, dictionary);
    }

    #endregion
}
