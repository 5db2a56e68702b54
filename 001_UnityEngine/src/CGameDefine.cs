/*
 * Declares the shared vocabulary the game's code is written against: small interfaces for
 * initialization, entering with saved data, pause and resume, and frame-timed updates, plus enums
 * for game and network states, timers, UI, tutorials, missions, items and buildings. It also holds
 * serializable data structs and delegate signatures for state changes, time changes, asynchronous
 * resource loads and system setup. No code here runs logic. Types connect only through what
 * implementers pass between them, such as a FrameTimeData handed to ITimingable methods or an old
 * and new EGameStateType handed to GameStateChangeEventHandler.
 */
using System;
using UnityEngine;

public interface IInitSelf
{
    void InitSelf();
}

public interface IInitRoot
{
    void InitRoot();
}

/// <summary>
/// OnEnterGame, like IPauseGame.OnApplicationContinue, receives offline time as an int of seconds,
/// so any fraction of a second is not passed to implementers.
/// </summary>
public interface ISaveData
{
    void OnFirstEnterGame();
    void OnMorrowEnterGame();
    void OnEnterGame(int offlineSeconds);
}

public interface IPauseGame
{
    void OnApplicationPause();
    void OnApplicationContinue(int offlineSeconds);
}

/// <summary>
/// Every member except Pause receives a FrameTimeData, so the caller that drives the timer supplies
/// frame timing rather than each implementer reading it on its own.
/// </summary>
public interface ITimingable
{
    void SetCurTime(FrameTimeData frameTimeData);
    void Play(FrameTimeData frameTimeData);
    void Pause();
    void TimerUpdateNew(FrameTimeData frameTimeData);
}

public enum UIPosition
{
    Top, // 上侧UI
    Middle, // 中间UI
    Bottom, // 底部UI
    Left, // 左侧UI
    Right // 右侧UI
}

/// <summary>
/// Values sit in three numeric bands, 0 to 3, 100 to 104 and 200 to 212, so a range check can tell
/// the groups apart. A member added without a value takes the previous value plus one, for example
/// 213 after ExchangeShop. default(EGameStateType) is None.
/// </summary>
public enum EGameStateType
{
    None = 0,
    Empty = 1,
    Root = 2,
    PreInitial = 3,
    Login = 100,
    PreLoad = 101,
    Pay = 102,
    PayStandAlone = 103,
    Setting = 104,
    MainHome = 200,
    Bag = 201,
    Shop = 202,
    LevelMap = 203,
    LevelCustomRank = 204,
    LevelCustom = 205,
    StoryBattle = 206,
    RankBattle = 207,
    RoleRank = 208,
    EditorBattle = 209,
    HandBook = 210,
    Achievement = 211,
    ExchangeShop = 212,
}

public enum ENetStateType
{
    None = 0,
    Connecting = 1,  // 正在连接服务器
    WaitingLogin = 2,  // 发送登录请求
    Connected = 3,   // 已和服务器连接
    DisConnected = 4,    //和服务器断开
    ConnectServerError = 5, //连接服务器报错
    ServerIsFull = 6,    //服务器满员
    ServerWaitting = 7,  // 服务器正在排队
    ReTry = 8,   // 正在重试
}

public enum EGameRootCfgType
{
    None = 0,
    Game,
    Editor,
}

public enum ENetConnectType
{
    /// <summary>
    /// Start and MainConnection are both 0 and End is 1, so a loop from ConnectTypeStart up to but
    /// excluding ConnectTypeEnd visits only MainConnection.
    /// </summary>
    ConnectTypeStart = 0,
    MainConnection = 0,
    ConnectTypeEnd = 1, //（最大连接数）
}

public enum EUIAnimationState
{
    None = 0,
    Show,
    Hide,
}           //UI表现状态

public enum ETimeDriveType
{
    Frame60,
    Frame30,
    Time,
}

/// <summary>
/// MainPlane, NonMainPlane and BoardAndScene take the values 0, 1 and 2.
/// </summary>
public enum ETimerType
{
    MainPlane,
    NonMainPlane,
    BoardAndScene,
    /// <summary>
    /// Count is 3, the number of timer kinds declared above it, so it can size an array indexed by
    /// those kinds. FromParent is 4, outside that range.
    /// </summary>
    Count,                              //计时器的个体计数（无实际意义）
    FromParent,       //由父系统管理
    // town: names of another version for the timers above
    Logic = MainPlane,
    BattleActive = BoardAndScene,
}

public enum EUIBubbleState
{
    None = 0,
    Show,
    HideSlowy,
}

/// <summary>
/// Serializable lets Unity store these public fields inside serialized objects and show them in the
/// Inspector. The two bools sit beside the outline and shadow colors they are named for.
/// </summary>
[Serializable]
public struct UIItemTextColorData
{
    public Color m_fontColor;
    public bool m_useOutline;
    public Color m_outlineColor;
    public bool m_useShadow;
    public Color m_shadowColor;
}

public struct FrameInfo
{
    public int m_curLgcFrame;   //每个逻辑帧增量+1 
    public int m_curFrame;      //每帧增量+1 
    public float m_curTime;     //时间 两位小数 上限31536000f（np）
    public float m_deltaTime;   //每帧时间 两位小数
}

/// <summary>
/// Members are powers of two, so they combine with bitwise OR and are tested with AND or HasFlag.
/// </summary>
[Flags]
public enum ETimerUpdateType
{
    UpdateIn30 = 1,                     //30帧更新一次
    UpdateIn60 = 2,                     //60帧更新一次
    NoNeedInPursue = 4,                 //不需要追帧
    /// <summary>
    /// Holds 5, which is 1 | 4. Both (value &amp; UpdateIn30) != 0 and (value &amp; NoNeedInPursue)
    /// != 0 are true for it.
    /// </summary>
    Update30NoPursue = UpdateIn30 | NoNeedInPursue,     //30帧更新并且不需要追帧 只属于MainPlane
}


public enum EIconType
{
    None,
    Icon_People,
    Icon_Shovel_1,
    Icon_Get,
    Icon_Contract,
    BussinessMan_7_lv5,
    Icon_Apple,
    Icon_Close,
    Common_Finish,
    Icon_Rage,
    Icon_Gold,
    Icon_Wheat,
    Icon_Working_Hours,
    Icon_Moving_Range,
    Icon_Land,
    Icon_Proportion_of_population,
    Icon_Telephone_1,
    Icon_Telephone,
    Icon_Hammer,
    Icon_Mission,
    Common_Frame_23,
    Common_Frame_23_2,
    Icon_People_Optimum,
}

/// <summary>
/// Numeric order runs Down &lt; Normal &lt; Up, so comparing values orders the price states.
/// </summary>
public enum EOrderPriceState
{
    Down = 0,
    Normal = 1,
    Up = 2
}
public enum EResearchUpgradeRes
{
    AddExp = 0,
    Upgrade,
    MaxLevel
}
public enum EOrderState
{
    Normal,     //普通小订单
    BigOrder    //橙色大订单
}
/// <summary>
/// Fail is 0, so a zero-initialized result reads as Fail.
/// </summary>
public enum EItemCardAddExpRes
{
    Fail = 0,
    AddExp,
    LevelUp,
    MaxLevel
}

// 玩家操作类型
public enum EPlayerOperationType
{
    None = 0,
    BuyBuilding,                //指导            开通地皮并购建建筑
    CombinateBuilding,          //指导            组合建筑
    SellBuilding,               //指导            卖建筑                        ClearBuilding(包含卸地)
    MoveBuilding,               //指导            移动建筑
    ExchangeBuilding,           //指导            交换建筑
    UnlockWasteland,            //播放动画
    DigFinishWasteland,         //指导            挖掘地皮
    Harvest,                    //指导(T3、T4、T5level_01、T5level_02、F1)
    PeopleCount,                //指导(3号引导)    修改人口数量
    UnlockMapArea,              //播放动画          开启新地图区域
    UnlockBuildingId,           //播放动画              开启新建筑
    CompleteOrder,              //指导(F2、F3、T5lv_3、T5lv_5)           完成订单
    HouseDressEquipment,        //指导              住宅装扮装备
    EquipmentAddExp,            //指导              装备增加经验
    EquipmentUpgrade,          //指导(3号引导)      // 装备升级
    UseRage,                    //指导(3号引导)     //使用怒气
    BuffBuildingAddOnceValue,   //指导              BUFF建筑加一次性金币
    OpenBuffBuildingPopout,     //指导                 打开BUFF建筑info界面
    OpenBriefcase,              //指导                 打开公文包
    ClickCell,
    RefreshBusinessman,         //指导              刷新商业大亨
    BusinessmanUpgrade,         //指导              商业大亨升级
    BusinessmanAddExp,          //指导              商业大亨加经验
    BusinessmanUnlock,          //播放动画          商业大亨已解锁
    CharAddExp,                 //指导                  角色加经验
    CharLevelUp,                //播放动画              角色升级
    MarketBuyOnce,              //推出                  购买Buff商店
    CompleteTeacher,
    RemoveObstacle,             //                      移除障碍
    PressCell,                  //                      按住格子
    CancelMoveBuilding,         //指导                  取消建筑移动
    CompleteMission,            //指导(F4)              完成任务
    CharRandomEvent_Show,       //推出                  显示角色随机事件界面
    ObstacleUpgrade,            //指导                  障碍物升级
    PeopleSignStart,            //指导                  人口招募开始
    MissionCanComplete,         //指导              3号引导 关卡3说明  任务可以完成
    Skill_CoolDownFinish,       //冷却结束
    UseBusinessmanSkill,        //播放动画             使用商业大亨技能
    OpenNewFunc,                   // 功能解锁，需要单独播放新功能解锁动画
    GetOfflineReward,              // 领取离线奖励
}

/// <summary>
/// Every value up to MasterMove = 13 is explicit, so reordering the members does not change their
/// stored numbers.
/// </summary>
public enum EMiniPeopleStateType
{
    Idle = 0,
    Run = 1,
    RunFinish = 2,
    Death = 3,
    WorkFinish = 4,
    DontHaveJob = 5,
    GoHome = 6,
    GoHomeFinish = 7,
    Rest = 8,
    RestFinish = 9,
    HoldUpASign = 10,
    HoldUpASignFinish = 11,
    Work = 12,
    // town
    MasterMove = 13, // a stroller walking about
}

/// <summary>
/// Top 0, Left 1, Right 2, Bottom 3, None 4.
/// </summary>
public enum EScreenBoundDir
{
    Top = 0,
    Left = 1,
    Right = 2,
    Bottom = 3,
    None = 4,
}

/// <summary>
/// Declaration order differs from numeric order: bottom 0, left 1, top 2, right 3, none -1. Casting
/// between this enum, EScreenBoundDir and EPosDir by number does not keep the direction. For
/// example, 1 is left here and in EPosDir, but 2 is top here, Right in EScreenBoundDir and right in
/// EPosDir.
/// </summary>
public enum ESelectBuilding
{
    none    = -1,
    left    = 1,
    right   = 3,
    top     = 2,
    bottom  = 0
}

public enum EPosDir
{
    none = 0,
    left,
    right,
    bottom,
    top,
}

/// <summary>
/// Values start at 3, so a zero-initialized field holds 0, which matches no member.
/// </summary>
public enum EPeopleFace
{
    Sad = 3,
    CurlLup = 4,
    Daze = 5,
    Smlize = 6,
    Grin = 7
}
public enum EPeopleMaterialType
{
    None = 0,
    Normal = 1,
    Lucency = 2
}

/// <summary>
/// default(EShopType) is all, because all is 0. none is -1.
/// </summary>
public enum EShopType
{
    none = -1,
    all = 0,
    briefcase = 4
}

public enum EShopRayObjColor
{
    none = 0,
    green = 1,
    red = 2
}


public enum EWastState
{
    None = 0,           // 主视图或者主传送带
    AreaLock,           // 区域未开启，不在地皮内
    AreaUnlock_ObsLock_CantUnlock,           // 区域开启 障碍锁未开启 障碍不能购买
    AreaUnlock_ObsLock_CanUnlock,            // 区域开启 障碍锁未开启 障碍能购买
    AreaUnlock_ObsUnlock,         // 区域开启 障碍锁开启
}

public enum EMissionUnlockType
{
    None = 0,
    UnlockBuildingId,
    UnlockBusinessman,
    GameStart,
    UnlockCombination,
    UnlockArea,
    UnlockFunc,
}

/// <summary>
/// Starts at 1, so 0 names no mission type.
/// </summary>
public enum EMissionType
{
    BuildingId = 1,
    Harvest = 2,
    UnlockEquipment = 3,
    MarketBuyTimes = 4,
    UseRage = 5,
    CompleteOrderTimes = 6,
    BusinessmanUpgrade = 7,
    RemoveObsTimes = 8,
    CompleteRamdomTimes = 9,
    CharLevel = 10,
    OpenBriefcase = 11,
    UnlockArea = 12,
    UnlockCombinationCounts = 13,
    DigFinishWasteland = 14,
    Population = 15,


}

public enum EPopoutDepth
{
    Death1 = 0,
    Death2 = 1
}

public enum EPopoutShowSequence
{
    Level1 = 0,
    Level2 = 1
}

// 弹出菜单
public enum EPopoutType
{
    None = 0,
    Bag = 1,
    Tips = 2,            //左下角信息条
    Briefcase = 4,       //公文包
    Briefcase_Reward = 5,
    Briefcase_BuildingLevelUp = 6,
    CompleteOrder = 10,
    OfflineReward = 13,
    CityInfo = 16,       //没用了
    CharLevelUp = 17,    //没用
    CombinateLevelUp = 18,
    CharRandomEvent = 19,
    BusinessmanRefresh_WatchAd = 20,
    Research = 21,
    BusinessmanUpgrade = 24,
    ObsInfo = 25,
    About = 26,
    Combination = 27,
    BusinessmanRefresh_WatchAd_Refresh = 28,
    Market = 29,
    UnlockMapArea = 31,
    AskDialog = 32,
    TeacherMission = 33,
    ContinueMission = 34,
    LuckyDraw = 35,
    LuckyDrawReward = 36,
    LuckyDrawAd = 37,
    BuildingInfo_HouseEnv = 38,
    SkillStart = 42,   //技能界面
    RemoveRandomBuildingAd = 43,        //没用
    LandUnlock = 44,     //没用了
    DiamondBuildings = 46,
    BuyDiamond = 47,
    Teach_Dialog = 48,
    DailyMission = 49
}

// 新手指导建筑状态
public enum ETeacherMissionType
{
    None = 0,
    BuyBuilding,                //开放地皮并购买建筑
    CombinateBuilding,          //组合建筑
    AllHouseCloseToFactory,     //所有机器和住宅挨着
    AllHouseHasEquipment,       //  住宅获得装备
    UpgradeEquipmentTimes,      //{times}次装备升级
    UseRage,                    //使用一次怒气
    HarvestItem,               // 收取{times}个
    CompleteOrderTimes,        // 完成{times}次订单
    UpgradeBusinessmanTimes,   // 升级商业大亨{times}次
    AddOnceBuff,                  //用怒气值为压扁头机器、折叠机加成
    OpenBuffBuildingInfo,
    OpenBriefcase,                // 打开公文包
    HouseDressAssignEquipment,    // 指定住宅装扮装备
    HouseCloseToAssignFactory,    // 指定住宅靠近指定建筑
}

/// <summary>
/// Only Dialog = 1, CombinationReward = 21 and JobsTips = 33 are explicit. The members between them
/// count up from those values, so MarketBuyOnce is 18 and DigUp is 41. Inserting a member without a
/// value shifts every later number up to the next explicit value.
/// </summary>
public enum ETeacherType
{
    Dialog = 1,
    BuyBuilding,
    Harvest,
    SelectBuilding,
    SelectBuilding_Info,
    DressEquipment,
    OpenPopout,
    OpenPopoutTips,
    UpgradeEquipment,
    ShowBuildingInfo,
    HouseProperty,
    UseRage,
    CompleteOrder,
    ClickRefreshBusinessman,
    UpgradeBusinessman,
    ShowBuildingShop,
    OpenBriefcase,
    MarketBuyOnce,
    /// <summary>
    /// The jump to 21 leaves 19 and 20 unnamed. The count then runs to PopulationTips at 31, and
    /// JobsTips skips 32.
    /// </summary>
    CombinationReward = 21,
    TeacherMission,
    LuckyDraw,
    Mission,
    Repair,
    UnlockArea,
    RandomBuilding,
    OneKeyHarvest,
    BuildingShop,
    FactoryProperty,
    PopulationTips,
    JobsTips = 33,
    OpenBag,
    MoveBuilding,
    BuyDiamond,
    AddRandomCards,
    UpgradeProduction,
    BuyBuildingWithiDiamond,
    SellBuilding,
    DigUp,
}

// 可解锁的功能类型
public enum ETeacherOpenFunctionType
{
    None,
    BusinessmanUpgrade,             //1  左下角
    EquipmentUpgrade,               //2  背包装备升级
    CombinationBtn,                 //3  公文包组合
    BriefcaseBtn,                   //4  公文包
    Businessman,                    //5  商业大亨
    BuildingFactory,                //6  层级建筑
    BuildingBuff,                   //7  buff建筑
    Market,                         //8  补充          
    LuckyDraw,                      //9  //左上角
    UnlockArea,                    //10  地皮未解锁
    UnlockEnv,                     //11  环境解锁
    BuildingMove,                  //12  建筑移动
    BuildingExchange,              //13  建筑交换
    BuildingSell,                  //14  建筑出售
    RandomBuilding,                //15  随机建筑
    BuildingShop,                  //16  建筑屋
    OneKeyHarvest,                 //17  一键收获
    Bag,                           //18  活动背包
    /// <summary>
    /// The explicit 20 skips 19, which keeps the values equal to the numbered comments. The members
    /// after it continue from 21 to 26.
    /// </summary>
    Population = 20,                //20  地皮上人口
    Jobs,                           //21  人口挂件
    ThreeCards,                     //22  三卡通
    TeacherFinish,                  //23
    StorageUpgrade,                 //24  金币上限提升
    DailyMission,                   //25  日常任务
    TargetTips,                     //26  目标小气泡
}

public enum EUIBottomType
{
    None,
    BottomIcon,
    BuildingShopDetail,
    Op,
}

/// <summary>
/// School is 0, so default(ESKillBuildingType) is School. None is 3, declared last.
/// </summary>
public enum ESKillBuildingType
{
    School,
    Hospital,
    Park,
    // town
    None, // not a skill building
}

public enum ESkillBuildingState
{
    None = 0,
    Lock = 1,   //未解锁
    Repair = 2, //T4，T0等不可使用原料建筑
    Normal = 3, //正常
    SkillOpening = 4,    //技能生效中
    SkillCooling = 5,   //冷却中
    // town
    Finish,
}

// 动画播放阶段
public enum ETT2AnimationState
{
    None = 0,
    Start = 1,
    Delay = 2,
    PlayStart = 3,
    Playing = 4,
    PlayEnd = 5,
    Interval = 6,
}

public enum ETeacherDataState
{
    Working,
    Complete,
}


/// <summary>
/// Members are not in numeric order: exp 220002 is declared after crystal 220003. bag at -1 lies
/// outside the positive id values. Casting any int to EItemId succeeds whether or not a member has
/// that value.
/// </summary>
public enum EItemId
{
    gold = 220001,
    crystal = 220003,                //砖石
    exp = 220002,
    briefcase1 = 210001,               //发起者，招募员，评估师，经理
    briefcase2 = 210002,
    briefcase3 = 210003,
    briefcase4 = 210004,
    knowledge = 211001,
    mood = 211002,
    health = 211003,
    happiness = 211004,
    reputation = 211005,
    people = 5010001,
    job = 5010005,
    bag = -1,                            //背包 
}

/// <summary>
/// No member has 0 or 6, so default(EItemType) holds an unnamed 0. An unset type is written as None
/// = -1.
/// </summary>
public enum EItemType
{
    None = -1,
    Resources = 1,           //资源类(不是道具类，仅用于描述小人头顶冒出来物品区分的表现)
    RawMaterial = 2,         //原料
    Production = 3,          //生产品
    BuildingCard = 4,        //建筑物(使用此物品在地皮上生成对应建筑物)
    Briefcase = 5,           //公文包
    PeopleProperty = 7,         //小人属性
    ItemCardUpgradeCard = 8,    // 道具升级卡
}

public enum EItemFlyColor
{
    gold,
    exp,
    white,
    blue
}

/// <summary>
/// Arguments come new state first, then old state. TimeChangeDelegate uses the opposite order, old
/// then new.
/// </summary>
public delegate void GameStateChangeEventHandler(EGameStateType newState, EGameStateType oldState);

/// <summary>
/// 时间变化
/// </summary>
public delegate void TimeChangeDelegate(float oldTime, float newTime);

/// <summary>
/// The three trailing object parameters default to null, so an invocation through this delegate can
/// omit them. A handler then gets null for any it was not passed.
/// </summary>
public delegate void OnAsyncFinsih(string path, ObjectItem resObj, object param1 = null, object param2 = null, object param3 = null);

public delegate void OnAsyncObjFinish(string path, UnityEngine.Object obj, object param1 = null, object param2 = null, object param3 = null);

/// <summary>
/// Given a root Transform, returns an array of GameSystem instances.
/// </summary>
public delegate GameSystem[] InitialSysDelegate(Transform rootObj);


/// <summary>
/// RES_NUM is 3, the count of priority levels before it. It can size per-priority arrays or bound a
/// loop that starts at RES_HIGHT.
/// </summary>
public enum LoadResPriority
{
    RES_HIGHT = 0,              //UI                                                        
    RES_MIDDLE,                 //引导 教学
    RES_SLOW,                   //特效音效等，可能会有优先级要求，分档
    RES_NUM
};

public enum EPeopleWorkPlaceType
{
    work = 0,
    move = 1,
    rest = 2,
    idle = 3,
    holdUpSign = 4,
}

public enum EPlaceBuildingType
{
    None = 0,
    Place,
    Compound
}

