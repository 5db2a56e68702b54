
#region 1.全局枚举类型

public enum EActionType {
    None = 0,
    Attack = 1,
    Hit = 2,
    Pose = 3,
    DeadPose = 4,
    ClingTo = 5,
}

public enum EActionST {
    START = 0,
    PRE = 1,
    WORKING = 2,
    POST = 3,
    SUCCESS = 4,
    FAILED = 5,
    END = 6,
}

public enum EAtlasType {
    Item = 0,
    Buff = 1,
    UICommon = 2,
    Function = 3,
    Bussinessman = 4,
    City = 5,
    Productions = 6,
    None = 7,
}

public enum EColor {
    white = 0,
    gray = 1,
}

/// <summary>
/// The directions run counter-clockwise from UP in value order.
/// </summary>
public enum EDirection {
    UP = 0,
    LEFT_UP = 1,
    LEFT = 2,
    LEFT_DOWN = 3,
    DOWN = 4,

    // in left
    RIGHT_DOWN = 5,
    RIGHT = 6,
    RIGHT_UP = 7
}
#endregion

#region 2.地图训练模块枚举类型
public enum MapModule_EEndPointType {
    EEndPointType_None = 0,
    EEndPointType_Attack = 1, // 训练场（训练场）
    EEndPointType_Main = 2, // 主地图（装备修理厂）
    EEndPointType_QianKun = 3, // 乾坤地图（钥匙打造界面）
    EEndPointType_TeachPuYuan = 4, // 教学
    EEndPointType_MengJing = 5,
    EEndPointType_SweepMengJing = 6, // 扫荡
    EEndPointType_Rank = 7, // 排行榜
}

public enum MapModule_ECampType {
    ECampType_None = 0,
    ECampType_Friend = 1, //友方
    ECampType_Enemy = 2, // 敌方
}

public enum MapModule_EMapLayerType {
    EMapLayerType_None = 0,
    EMapLayerType_Map = 1, //地图层
    EMapLayerType_Char = 2, // 角色层
}


public enum MapModule_EMapType {
    EMapType_None = 0,
    EMapType_Attack = 1,   //训练场
    EMapType_Main = 2,     //主地图
    EMapType_Qiankun = 3,  //乾坤地图
    EMapType_TeachPuYuan = 4, //教学
    EMapType_MengJing = 5, // 梦境
    EMapType_Rank = 7, // 排行榜
}

public enum MapModule_ECharPropertyType {
    ECharPropertyType_Influence = 1,       //影响力
    ECharPropertyType_Ability = 2,         //战斗力
    ECharPropertyType_Vigor = 3,           //元气
    ECharPropertyType_Move = 4,            //移动力
    ECharPropertyType_AttackCount = 5,     //攻击次数
    /// <summary>
    /// Max shares the value 5 with AttackCount.
    /// </summary>
    ECharPropertyType_Max = 5,
}

public enum MapModule_EPropertyType {
    EPropertyType_Influence = 1,		//影响力
    EPropertyType_Ability = 2,			//战斗力
    EPropertyType_Vigor = 3,			//元气
    EPropertyType_Move = 4,				//移动力
    EPropertyType_AttackCount = 5,		//攻击次数	
    EPropertyType_ActionScale = 6,      //点击元气点
    /// <summary>
    /// Max is 16, not one past the last entry.
    /// </summary>
    EPropertyType_Max = 16,
}

public enum MapModule_EActionST {
    START = 0,
    PRE = 1,
    WORKING = 2,
    POST = 3,
    SUCCESS = 4,
    FAILED = 5,
    END = 6,
}

public enum MapModule_EActionType {
    None = 0,
    Attack = 1,
    Hit = 2,
    Pose = 3,
    DeadPose = 4,
    ClingTo = 5,
}

public enum MapModule_EAStarDirection {
    Left = 0,
    Right = 1,
    Top = 2,
    Bottom = 3,
}

public enum MapModule_EAStarGridType {
    Normal = 0,
    Obstacle = 1,
    Start = 2,
    End = 3,
}
#endregion

#region 3.城建模块枚举类型

/// <summary>
/// Implicit values: Wasteland 1, House 2, Factory 3. The values 4 and 5 are unused.
/// </summary>
public enum EBuildingType {
    Space = 0,
    Wasteland,
    House,
    Factory,
    Obstacle = 6,
    Skill = 7,
    // town
    Wall = 4, // a case the building factory skips
    Big = Space, // the big plot a building moves onto: an empty Space cell
}

/// <summary>
/// The values are item ids, so they must match the ids in the game data.
/// </summary>
public enum EResourceType {
    Paper = 50000001,
    Rubber = 50000002,
    Food = 50000003,

    PaperProduce = 50100001,
    RubberProduce = 50100002,
    FoodProduce = 50100003,

    MonkeyTool = 50100004,
    Coin = 100000001,
    Diamond = 100000002,
    Properties = 100000003,
}

public enum EAnimatorState {
    idle = 1,
    run = 2,
    holdSign = 3,
    obs = 4,
}

public enum EBusinessmanBubbleState {
    None,
    Hide,
    Show,
}

public enum EBusinessmanBubbleType {
    Normal,
    ContinueComplete,
    LevelLow,
}

public enum EBusinessmanBubbleContent {
    Tools,
    Market,
    UpgradeBusinessman,
    LevelLow,
}

public enum EClickBuildingResType {
    None, // 不做处理
    ReSelectBuilding, // 取消选中上个建筑,选中本建筑
    SelectNewBuilding, // 取消选中上个建筑,选中新建筑
    CancelSelect, // 取消选中建筑
}

public enum EBuildingOperationState {
    Normal,
    Select,
    Move,
    // town
    Move_End,
}

public enum EFloorType {
    grass = 1,
    soil = 2,
}

public enum EBuildingHeadIconState {
    none,
    normal,
    select,
    influenced,
}

public enum EBuildingBaseState {
    normal,
    startMove,
}

public enum EBuildingCardType {
    Normal = 1, // 普通建筑
    HighLevel = 2, // 高级建筑
    Diamond = 3, // 钻石建筑
}

public enum EBuildingUpgradeType {
    None = 0,
    Card = 1,
    Combinate = 2,
}

public enum EAStarGridType {
    Normal = 0,
    Obstacle = 1,
    Start = 2,
    End = 3
}

public enum EAStarDirection {
    Left = 0,
    Right = 1,
    Top = 2,
    Bottom = 3,
}

public enum EFactoryHeadState {
    None,
    Show,
    Hide,
}

public enum ECompleteEventResult {
    Success,
    Fail,
}

//生效范围外侧，存在一圈起到buff作用的格子，应用的条件?
public enum ESkillEffectArea {
    Outside = 0,
    Inside = 10,
}

// begin#for25 优化 修改类型为组合
public enum EEnterGameTimeType {
    FirstEnterGame,
    Morrow,
    Today,
}
// end#for25 优化 修改类型为组合

public enum EAddItemType {
    building,
    headIcon,
    peopleSign,
    ui,
    people,
    job,
}

// begin#for22 优化 商人优先级
public enum ECharEventAppearType {
    Repeated = 1,
    Special = 2,
}

public enum EDailyMissionConditionType {
    BuildingLevel = 0, // dailyMissionConditionTable0
    Collection = 1, // dailyMissionConditionTable1
}
#endregion

#region 4.全局事件类型（EventData）
// 事件类型
public enum EEventType {
    //游戏管理
    GamePause = 0,          //游戏暂停
    AwakeFromPauseStart = 1,             //从游戏暂停恢复（开始）
    AwakeFromPauseEnd = 2,               //从游戏暂停恢复（结束）
    Logout = 3,             //退出帐户登录
    Client_Stop = 4,                     //退出客户端

    //网络连接
    NetDisconnected = 5,                //网络断开
    Net_Disconnected = 6,               //网络重连
    Net_Connecting = 7,                 //网络连接中     
    Net_Connected = 8,                  //网络连接成功


    //UILogin
    Register_Show = 9,                  //登录界面注册界面显示
    Register_Hide = 10,                  //登录界面注册界面隐藏
    Account_Show = 11,                  //系统界面账号界面显示
    Account_Hide = 12,                  //系统界面账号界面隐藏
    Account_Update_AccountChanged = 13, //系统界面账号界面切换账号
    ServerList_Show = 14,               //登录界面服务器列表界面显示
    ServerList_Hide = 15,               //登录界面服务器列表界面隐藏
    ServerList_Update_ServerChanged = 16, //登录界面服务器列表界面切换服务器
    LoginBind_Show = 17,                  //UILoginBind显示
    LoginBind_Hide = 18,                  //UILoginBind隐藏
    LoginBind_Tips = 19,                  //UILoginBind提示
    LoginNotice_Show = 20,                //UILoginNotice显示
    LoginNotice_Hide = 21,                //UILoginNotice隐藏
    LoginDaldanex_Show = 22,                 //UILoginEyah显示
    LoginDaldanex_Hide = 23,                 //UILoginEyah隐藏
    LoginSDKNoUI_Show = 24,               //UILoginSDKNoUI显示
    LoginSDKNoUI_Hide = 25,               //UILoginSDKNoUI隐藏
    Login_Update_AccountChanged = 26,     //系统界面账号界面切换账号

    //MainHome      
    MainHome_Show = 27,                  //MainHome显示
    MainHome_Hide = 28,                  //MainHome隐藏
    Bag_Show = 29,                       //Bag显示
    Bag_Hide = 30,                       //Bag隐藏
    Shop_Show = 31,                      //Shop显示
    Shop_Hide = 32,                      //Shop隐藏
    Setting_Show = 33,                   //Setting显示
    Setting_Hide = 34,                   //Setting隐藏

    Advertise_Finished = 35,   // 看广告完成
    Advertise_Skipped = 36,    // 点击跳过广告
    Advertise_Failed = 37,     // 看广告失败
    LuckyDraw_AdFinished = 38, // 看广告完成
    LuckyDraw_Update=39, //幸运翻牌 界面双倍奖励按钮刷新

    // the connection's events under the names its two transports and screens use
    NetDropped = Net_Disconnected,
    NetRetry = Net_Connecting,
    NetReconnected = Net_Connected,
    ReconnectStart = Net_Disconnected,
    Reconnecting = Net_Connecting,
    ReconnectFinish = Net_Connected,
    UIAccount_Show = Account_Show,
    UIAccount_Hide = Account_Hide,
    UIAccount_UpdateAccountInfo = Account_Update_AccountChanged,
    OnClientStop = Client_Stop,
	
    /// <summary>
    /// 42 is listed before 40 and 41; the values, not the order, identify events.
    /// </summary>
    UpdateBuildingHeadIcon = 42, // 更新工厂头顶指示

    DigFinish = 40, // 挖野地完成

    // 点击建筑
    ClickCell = 41,

    UIItemFly = 43, //Item飞行 
    UIReduceItem = 44, //UIReduceItem

    HarvestBuilding = 45, // 收获建筑

    // 强制通知事件
    OpenPFBriefcase = 49, // 打开宝箱 NET

    CreateSign = 46, // 创建标志
    DestroySign = 47, // 删除标志
    UpgradeCardBuilding = 48,

    ShowPopout = 50, // 显示Pop
    HidePopout, // 隐藏Pop

    UnlockStageFinished, // 解锁了一个舞台

    Mission_UpdateMission, //任务数据更新 任务获得的时候

    UpdateItemCount, // 更新道具数量

    CompleteBusinessman, // 完成了商人的指定物品

    CreateNewBusinessman, // 创建了新的商人

    SelectShopType, // 选择商人的那类物品 任务6使用

    UpdatePeopleCount,
    BuildingShopDetail_CancelSelect,
    Camera_SetLookAtPosition,
    UnlockMapArea,
    ClickSign,
    /// <summary>
    /// None sits mid-list and is not zero.
    /// </summary>
    None,

    SwitchBottomUI, // 切换下方UI

    BuildingToolsPanel_SelectBuilding, // 商店选中建筑（引导使用）

    UpdateBuildingItem, // 更新建筑信息

    UnlockEnvFinish, // 解锁环境的之后

    UnlockMapAreaShowUI, // 解锁的时候隐藏UI之后
    UnlockMapAreaHideUI, // 解锁的时候显示UI之后

    UpdateCSGameShopItem, // 更新CSGameShop里面的ShopItem

    UpdateReputation, // 更新声望

    UpdateRefreshBtn, // 更新商店刷新按钮

    UnlockEquipmentGrid, // 解锁装备栏格子

    DressEquipmentRes, // 服务端返回穿上装备
    GetOffEquipmentRes, // 服务端返回返回卸下装备

    BuildingShop_UpdateRedPoint, // 建筑墙红点
    NewDayStart, // 进入了新一天
    UpdateResearchRedPoint, // 更新研究所红点

    ShowDressEquipmentUI, // 显示装备穿戴界面

    UpdateCombinationRedPoint, //合成红点

    RecreateBusinessman, // 重新创建商人
    Teach_Dialog, // 教学对话
    Teacher_OpenBriefcase, // 教学点击宝箱
    Teacher_CloseBriefcaseReward, // 教学关闭宝箱奖励
    Teacher_ClickMarketItem, // 点击市场中的按钮探出购买Pop
    Teacher_ClickMarketAdd1Btn, // 点击市场中购买Pop中的+1
    Teacher_ClickMarketBuyPopoutComfirmBtn, // 点击市场中购买Pop中的确定按钮
    Teacher_ClickFactoryHarvest, // 点击建筑收获

    UpdateTeacherMission, // 进行服务端教学的任务列表

    OpenNewFunc, // 开启了新功能

    Popout_CreateMissionItem, // 创建任务中的Item

    MissionCanComplete, // 任务完成，显示红点

    CharAddExp, // 角色加经验

    CharLevelUp, // 角色升级时

    Teacher_Finish, // 教导新手结束 Notice中用到，看新手引导的时候更新FC
    
    SelectMissionType, //选中了某个任务类型

    ShowBusinessmanDrawer, // 显示商人列表信息

    UseBusinessmanSkill, // 使用商人技能

    Briefcase_Update, // 宝箱更新

    Teacher_StartTeacher,

    //begin#for31 优化
    Shop_NewBuilding,//在商店中显示圈数的提示
    RandomBuilding_AddRemoveCount,//随机建筑添加移除随机建筑的数量
    ShowMapAreaFx,//隐藏遮罩，镜头切换到新区域。
    Market_Update,//onClickbuyBtnPopoutComfirmBtn的更新红点事件
    BuildingCombineTips_Show,//合成提示界面显示
    NoBuildingCanCombineTips_Show,//暂无可合成物显示
    UpdateCompleteBusinessmanCount,//更新跳转bubble的数字

    CharEvent_Update,//获得新建筑时的事件刷新
    DiamondShop_SelectType,//钻石商店中商品类型选择
    DiamondShop_BuyBuilding,//购买建筑
    DiamondShop_SelectBuilding,//选中建筑（弹出UIDiamondShopTips）
    UnlockNewBusinessman,//UpdateCompleteBusinessmanCount解锁新商人更新
    UpdateRedPoint_NewBuilding,//获得新建筑出现红点
    UpdateRedPoint_NewCombinationReward,//组合完成奖励红点
    UpdateRedPoint_NewBriefcase,//获得宝箱出现红点
    UpdateRedPoint_NewBusinessman,//获得新订单出现红点
    RandomShopItem_UpdatePrice,//购买建筑更新随机Item的价格

    UpdateDailyMission, // 更新每日任务
    //end#for31 优化

    // town
    BuyBuilding, // a random building card was bought (UIBuildingCard)
    OnBuildingPromotingHintComes, // the merge hint showed buildings to merge
    LuckyDrawSucceed, // the lucky draw wheel started
    ChangeLuckyDrawTime, // the lucky draw's ad cooldown changed
    SroresSystem, // the lucky draw button may show
    // town: names the town's files use for members above (the value is the member's)
    OnAdFinished = Advertise_Finished,
    OnAdSkip = Advertise_Skipped,
    OnAdFailed = Advertise_Failed,
    LuckyDrawAdFinished = LuckyDraw_AdFinished,
    UpdateShopNewStyleItem = UpdateRedPoint_NewBuilding,
    UpdateCombinationRewardRedPoint = UpdateRedPoint_NewCombinationReward,
    Market_UpdateMarket = Market_Update,
    UpdateRoleCount = UpdatePeopleCount,
    TeacherOpenFunction = OpenNewFunc,
    // puzzle: the code-puzzle screens' events, with values of their own (9000 on) so that they meet neither the
    // members above nor the event-id holders (EventIdHolders.cs, 1000-2999; SysEvent 3100-3199)
    MainHome_Hiden = MainHome_Hide,
    MainHome_ChapterDetailShow = 9000,
    MainHome_ChapterDetailEnter = 9001,
    MainHome_ShowTips = 9002,
    LevelMap_Show = 9003,
    LevelMap_Hide = 9004,
    LevelMap_ItemsShow = 9005,
    LevelMap_ItemsHide = 9006,
    LevelMap_LevelSelected = 9007,
    LevelMap_LevelDetail = 9008,
    LevelMap_LevelLocking = 9009,
    LevelMap_LevelOnSales = 9010,
    LevelMap_ShowLevelReward = 9011,
    LevelMap_ShowCertificate = 9012,
    LevelMap_ShowPopFrame = 9013,
    Review_ShowRevivePanel = 9014,
    TalkData_LevelMap = 9015,
    MapEditorTips_ShowTips = 9016,
    MapEditorTips_HideTips = 9017,
}
#endregion

#region 5.事件处理相关枚举类型
// 发送监听到的事件类型
public enum ECommonEventSend {
    ToClient,
    ToServerList,
    ToServer,
    ToRelaytServer,
    ToRelaySession,
}

public enum EEventWaiterState {
    Waiting,
    Received,
    OutOfTime,
}

public enum ECommonEventSearchType {
    None,
    UIBuilding,
    Building,
    FactoryItem,
}

public enum ECommonEventTermType {
    Always,
    FrequencyOrder,
    FrequencyRandom,
}

public enum EEventOption {
    None,
    Option1,
    Option2,
}
#endregion

#region 6.通知ui事件枚举类型
public enum ENoticeEventEumType {
    None, // 没有窗口
    Event_Show, // 委托事件窗口
    Event_Complete, // 完成事件窗口
    Event_Cancel, // 取消事件窗口
    Event_FrameComplete, // 完成该帧事件窗口
    Turntable, // 转盘
    LVUP, // 等级提升窗口
    ExLevelUp, // 研究进度提升窗口
    NewPermutation, // 新排列窗口
    BuyBuilding, // 解锁建筑窗口
    ToggleBuilding, // 切换建筑
    OpenNewFunc, // 开启了新功能
    Teacher_NewPermutation, // 教学 新排列窗口
    SchdulingGift, // 预约礼包
    HomeNative, // 社区推送消息
}
#endregion

#region 7.服务器交互相关类型
/* 连接状态，点击事件 */
public enum ConnectionStatus {
    ConnFailure,   //连接失败
    ConnSuccess,   //连接成功，领取精力
    ReConnSuccess,  //重连成功
}

/* 连接状态，激活事件*/
public delegate void ConnectCallBack(int connectedStatus);

/**
 * Void
*/
public delegate void DVoid();
#endregion
