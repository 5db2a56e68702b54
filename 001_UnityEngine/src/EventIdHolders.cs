// The event ids of the code-puzzle version (and the cross-version holders its files share).
// All of them are keys on the one event bus (EventManager, int keys), next to EEventType and the protocol ids
// (10001 and up, 1000000 and up), so every holder here keeps to 1000-2999 (and SysEvent's puzzle ids to 3100-3199) and never meets those.
// Where one file triggers an event under one holder's name and another file listens for the same event under
// another's, the second name is defined as the first (e.g. EventId.EnterLevel = SystemEventIDType.EnterLevel),
// so the trigger reaches the listener.

/// <summary>
/// Event ids of the puzzle screens. A type as well as a holder: some files cast an id to it,
/// (GameEventID)X, and hand the result on as the int key.
/// </summary>
public struct GameEventID
{
    /// <summary>
    /// The only state of the struct, so a GameEventID is its int under another type;
    /// default(GameEventID) holds 0.
    /// </summary>
    readonly int m_id;

    /// <summary>
    /// Private, so outside the struct a GameEventID can be made only through the explicit cast
    /// below (or default).
    /// </summary>
    GameEventID(int id)
    {
        m_id = id;
    }

    /// <summary>
    /// Explicit, so an int becomes a GameEventID only where the code writes the cast, e.g.
    /// (GameEventID)1014.
    /// </summary>
    public static explicit operator GameEventID(int id)
    {
        return new GameEventID(id);
    }

    /// <summary>
    /// Implicit, so a GameEventID goes straight to any place that takes the int key;
    /// (GameEventID)1014 gives back 1014 unchanged.
    /// </summary>
    public static implicit operator int(GameEventID id)
    {
        return id.m_id;
    }

    /// <summary>
    /// A line of text for the shared tip banner; every "show this message" trigger uses this id.
    /// </summary>
    public const int UIEvent_PopTips = 1000;
    /// <summary>
    /// These three names are aliases of 1000, so a prompt raised under any of them reaches every
    /// listener of UIEvent_PopTips, and the reverse.
    /// </summary>
    public const int COMMON_MESSAGE_PROMPT = UIEvent_PopTips;
    public const int MessageBox = UIEvent_PopTips;
    public const int MODIFYING_MAP_TRIGGER_EDITING_PROMPT = UIEvent_PopTips;

    public const int DISPLAY_ACHIEVEMENT = 1001;
    public const int ResCanUploadCustomMap = 1002;
    /// <summary>
    /// An alias, not a new id: a listener on DISPLAY_CUSTOM_UPLOADMAP hears every trigger of
    /// ResCanUploadCustomMap (1002), and EGameEventID.CanUploadCustomMap shares it too.
    /// </summary>
    public const int DISPLAY_CUSTOM_UPLOADMAP = ResCanUploadCustomMap;
    public const int UploadCustomMapFailed = 1003;
    /// <summary>
    /// Shares 1003 with UploadCustomMapFailed, and SystemEventIDType.RefreshMapUploadUI is 1003 as
    /// well, so a failed upload also refreshes the upload screen.
    /// </summary>
    public const int DISPLAY_MAP_DESIGN_SWITCH = UploadCustomMapFailed;
    public const int UploadCustomMapSucceed = 1004;
    /// <summary>
    /// Takes 1708 from EventArgs, outside this holder's own 1000-1037; a const may name one
    /// declared further down the file, so the order of the holders does not matter.
    /// </summary>
    public const int FOLLOW_MESSAGE_PROMPT = EventArgs.MapEditor_UploadResultState;
    public const int HidePayingMask = 1005;
    public const int ShowPayingMask = 1006;
    public const int HideShop = 1007;
    public const int ShowShop = 1008;
    public const int ProductsRestored = 1009;
    public const int RefreshItemDot = 1010;
    /// <summary>
    /// Resolves to 1100, and SYSMESSAGE_PLAYERINFOCHANGED below to 1201, so these names follow
    /// those holders' numbers.
    /// </summary>
    public const int REFRESH_ACHIEVEMENT_POINT_REWARD = EventId.AchievementCertificateShow;
    public const int SYSMESSAGE_PLAYERINFOCHANGED = EventID.EID_UPDATE_PLAYER_INFO;
    public const int ReqShowWatchAds = 1011;
    /// <summary>
    /// Refers to the nested UIBase class below and resolves to 1032.
    /// </summary>
    public const int ShowChapterDetail = UIBase.ShowShopCharpterDetail;
    public const int UIEvent_BattleHideUI = 1012;
    public const int UIEvent_BattleShowUI = 1013;
    public const int UIEvent_BattleWin = 1014;
    public const int UIEvent_HideReturn = 1015;
    public const int UIEvent_ShowReturn = 1016;
    public const int UIEvent_REFRESH_SCROLLVIEW = 1017;
    public const int UIEvent_RestartGame = 1018;
    public const int UIEvent_ShareGame = 1019;
    /// <summary>
    /// Resolves to 1507, the same key as eComGameEvent.HIDE_BATTLE_SUCCESS, so both names reach one
    /// set of listeners.
    /// </summary>
    public const int UIEvent_ShowCustomLevelReturn = SystemEventIDType.ToEditorFromBattle;
    public const int UIEvent_SuccessShow = 1020;
    public const int UIEvent_UpdateSubSystemButtonRedDotState = 1021;

    public static class UI
    {
        /// <summary>
        /// Inside this nested class the plain names UIEvent_PopTips and ShowPayingMask resolve to
        /// the outer struct's constants, so ShowPopHintMsg is 1000 and ShowPopWaiting is 1006.
        /// </summary>
        public const int ShowNewResetLayer = 1030;
        public const int ShowPopHintMsg = UIEvent_PopTips;
        public const int ShowPopWaiting = ShowPayingMask;
        public const int UIClose = 1031;
    }

    public static class UIBase
    {
        /// <summary>
        /// Own ids of the shop details: 1032 to 1034, plus 1037 for the package detail.
        /// </summary>
        public const int ShowShopCharpterDetail = 1032;
        public const int ShowShopDiamondDetail = 1033;
        public const int ShowShopSceneDetail = 1034;
        // puzzle: the tile-package detail (its item and detail were compiled with the number 34)
        public const int ShowShopPackageDetail = 1037;
    }

    public static class PlayerData
    {
        /// <summary>
        /// 1307 is also EGameEventID.ShowAssetChange and EUiEvents.UpdateMainSceneCoin, so one
        /// resource-update trigger reaches the bag, asset-change and main-scene coin listeners.
        /// </summary>
        public const int UpdateBagInfo = EGameEvent.EGameEvent_UpdateResource;
        public const int UpdateSceneInfo = 1035;
    }

    /// <summary>
    /// Its 1036 is also EGameEventID.ShowEditorMenue and SystemEventIDType.EnterLevelEditorWithMap,
    /// so triggers under those names open the editor through this one id.
    /// </summary>
    public static class LevelCustom
    {
        /// <summary>
        /// Open the map editor on a map (param: its BattleMapController).
        /// </summary>
        public const int OnEnterLevelCustomFromEntrance = 1036;
    }

    public static class MapEditor
    {
        /// <summary>
        /// The enum member needs the int cast to be a const int; the value 2600 is shared with
        /// EventId.SaveEditMap.
        /// </summary>
        public const int SaveMap = (int)EventTypeEnum.E_Event_Replay_Click;
    }
}

/// <summary>
/// Own ids here are 1100 to 1107; each (int)EEventType entry takes whatever number that enum gives
/// its member.
/// </summary>
public static class EventId
{
    public const int AchievementCertificateShow = 1100;
    public const int CheckNewChapterBuyTips = (int)EEventType.LevelMap_LevelOnSales;
    public const int EnterLevel = SystemEventIDType.EnterLevel;
    public const int InitialAchievementState = SystemEventIDType.GetCertificate;
    public const int LevelCustomHelpUI = (int)EEventType.MapEditorTips_ShowTips;
    public const int LevelDetailWillHide = 1101;
    public const int LevelDetailWillShow = (int)EEventType.LevelMap_LevelDetail;
    public const int LevelItemsShow = (int)EEventType.LevelMap_ItemsShow;
    public const int LevelMapShow = (int)EEventType.LevelMap_Show;
    /// <summary>
    /// Leaving the editor raises 1703, the same key as EventArgs.LCL_Enter and
    /// SystemEventIDType.LevelEditorInitilize.
    /// </summary>
    public const int MapEditorOff = EventArgs.LCL_Enter;
    public const int MapEditorTileDetailHide = 1102;
    public const int MapEditorTileDetailShow = 1103;
    public const int MapEditorTileListHide = 1104;
    public const int MapEditorTileListPrefabShow = 1105;
    public const int NewChapterBuyTipsHide = 1106;
    public const int SaveEditMap = (int)EventTypeEnum.E_Event_Replay_Click;
    /// <summary>
    /// Its number comes from SysEvent, so it is not one of this holder's own 1100-1107.
    /// </summary>
    public const int SetLeaveEditState = SysEvent.UIMapEditorPopUp_Show;
    public const int ShowLastPassedLevelReview = 1107;
    public const int ShowLevelPassedReward = SystemEventIDType.LevelGetReward;
}

public static class EventID
{
    /// <summary>
    /// Lock is 1411 and unlock is 1403, the same keys as
    /// EGameEventID.ShowWaitingMask/ShowLoadingMask and
    /// HideWaitingMask/DaldanexEvents.UI_WAIT_RESPONSE_HIDE.
    /// </summary>
    public const int EID_LOCK_UI = EGameEventID.ShowWaitingMask;
    public const int EID_UNLOCK_UI = EGameEventID.HideWaitingMask;
    public const int EID_OPEN_PLAYERINFO = 1200;
    /// <summary>
    /// Another alias of the shared tip id 1000.
    /// </summary>
    public const int EID_SHOWTIPS = GameEventID.UIEvent_PopTips;
    public const int EID_UPDATE_PLAYER_INFO = 1201;
    // the town raises EEventType.Setting_Show/Setting_Hide; the settings panel listens under these names
    public const int UI_SETTING_SHOW = (int)EEventType.Setting_Show;
    public const int UI_SETTING_HIDE = (int)EEventType.Setting_Hide;
    // mines: the level board shows with the battle and hides when it is left
    public const int 关卡战斗面板显示 = EventName.BattleShow;
    public const int 有信息面板处于显示状态 = EventName.Exit;
}

public static class EGameEvent
{
    /// <summary>
    /// After-ads resolves to 2303 and DoWatchAds below to 1011, so these names meet
    /// eComGameEvent.OnWatchAdsOkSeeAnswer and GameEventID.ReqShowWatchAds.
    /// </summary>
    public const int EGameEvent_AfterWatchAds = eComGameEvent.OnWatchAdsOkSeeAnswer;
    public const int EGameEvent_ClickOnDecorationType = 1300;
    public const int EGameEvent_DoWatchAds = GameEventID.ReqShowWatchAds;
    public const int EGameEvent_EnableCurDecorations = SysEvent.DECORATION_INIT_TYPE_CONTENT;
    public const int EGameEvent_FittingPet = 1302;
    public const int EGameEvent_HideRedDot = 1303;
    /// <summary>
    /// Resolves to 1906, so initializing decorations and EUiEvents.ShowExchangeShop are one event.
    /// </summary>
    public const int EGameEvent_InitDecorations = EUiEvents.ShowExchangeShop;
    public const int EGameEvent_IsDecorationFitting = SysEvent.PET_CHANGE_DECORATION;
    public const int EGameEvent_ShowRedDot = 1305;
    /// <summary>
    /// Resolves to 1604, the key of SysEventType.TeacherShow.
    /// </summary>
    public const int EGameEvent_ShowTeach = SysEventType.TeacherShow;
    public const int EGameEvent_StartHitMouse = 1306;
    public const int EGameEvent_SwitchUILevelCustomRankSelectPage = EventArgs.LCL_RankTypeChanged;
    public const int EGameEvent_UpdateResource = 1307;
    /// <summary>
    /// Resolves to 1509, SystemEventIDType.WatchRightAnswer.
    /// </summary>
    public const int EGameEvent_UseAnwser = SystemEventIDType.WatchRightAnswer;
}

public static class EGameEventID
{
    public const int CanUploadCustomMap = GameEventID.ResCanUploadCustomMap;
    public const int HideCustomLevelDetail = 1400;
    public const int HidePopFremeOfSure = 1401;
    public const int HideSelectMap = 1402;
    public const int HideWaitingMask = 1403;
    public const int OnEnterSelectedLevel = 1404;
    public const int OnHandBookSelect = 1405;
    public const int OnResLikeCustomMap = 1406;
    public const int RespCustomMaps = 1407;
    public const int ShowAssetChange = EGameEvent.EGameEvent_UpdateResource;
    public const int ShowCustomLevelDetail = 1408;
    public const int ShowEditorMenue = GameEventID.LevelCustom.OnEnterLevelCustomFromEntrance;
    /// <summary>
    /// Refers to ShowWaitingMask further down this class, so both names are 1411.
    /// </summary>
    public const int ShowLoadingMask = ShowWaitingMask;
    public const int ShowNoticeSmallFrame = GameEventID.UIEvent_PopTips;
    public const int ShowPopFrame = 1409;
    public const int ShowSelectMap = 1410;
    public const int ShowWaitingMask = 1411;
    public const int UploadCustomMap = 1412;
}

public static class SystemEventIDType
{
    /// <summary>
    /// Resolves to 1704, also EGameEvent_SwitchUILevelCustomRankSelectPage, so a rank-type change
    /// and this update share one key.
    /// </summary>
    public const int EditorMyCustomLVLUpdate = EventArgs.LCL_RankTypeChanged;
    /// <summary>
    /// Test-run a map from the editor (param: its BattleMapController).
    /// </summary>
    public const int EnterEditorBattleSys = 1500;
    public const int EnterEditorFromBattle = 1501;
    /// <summary>
    /// Play a main-line level (param: its LEVELS id).
    /// </summary>
    public const int EnterLevel = 1502;
    public const int EnterLevelEditorWithMap = GameEventID.LevelCustom.OnEnterLevelCustomFromEntrance;
    /// <summary>
    /// FoundTeacher is 1605 and HideCoverUI below is 1600, both taken from SysEventType.
    /// </summary>
    public const int FoundTeacher = SysEventType.Teacher_Show_InBattle;
    public const int GetCertificate = 1503;
    public const int HideCoverUI = SysEventType.AfterBattle;
    public const int LevelEditorInitilize = EventArgs.LCL_Enter;
    public const int LevelGetReward = 1504;
    public const int RefreshChapterData = 1505;
    public const int RefreshMapUploadUI = GameEventID.UploadCustomMapFailed;
    public const int SaveStory = 1506;
    /// <summary>
    /// Resolves to 1000, so a failed story save shows through the shared tip banner.
    /// </summary>
    public const int SaveStoryFail = GameEventID.UIEvent_PopTips;
    public const int ToEditorFromBattle = 1507;
    public const int UploadMapData = 1508;
    /// <summary>
    /// Resolves to 1708, also GameEventID.FOLLOW_MESSAGE_PROMPT.
    /// </summary>
    public const int UploadMapFile = EventArgs.MapEditor_UploadResultState;
    public const int WatchRightAnswer = 1509;
}

public static class SysEventType
{
    /// <summary>
    /// Own ids 1600 to 1605, which other holders reuse by name.
    /// </summary>
    public const int AfterBattle = 1600;
    public const int TeacherAddNext = 1601;
    public const int TeacherHide = 1602;
    public const int TeacherLoad = 1603;
    public const int TeacherShow = 1604;
    public const int Teacher_Show_InBattle = 1605;
}

/// <summary>
/// Event ids of the custom-level screens (not System.EventArgs, which no file of the game uses).
/// </summary>
public static class EventArgs
{
    /// <summary>
    /// Takes its number from the EEventType member rather than from this holder's 1700-1710.
    /// </summary>
    public const int CloseBoard = (int)EEventType.LevelMap_ShowPopFrame;
    public const int LCL_BuyMatchCloseTip = 1700;
    public const int LCL_BuyMatchOpenTip = 1701;
    public const int LCL_EditorBatleToRankMenu = 1702;
    /// <summary>
    /// Enter the custom-level hall (it asks the server first).
    /// </summary>
    public const int LCL_Enter = 1703;
    public const int LCL_RankTypeChanged = 1704;
    public const int LCL_ReceiveReward = 1705;
    public const int LCL_SHOWHELP = 1706;
    /// <summary>
    /// LCL_UpdateLevelDetailInfo is 1408 and MapEditor_SelectScene below is 1410, both taken from
    /// EGameEventID.
    /// </summary>
    public const int LCL_UpdateLevelDetailInfo = EGameEventID.ShowCustomLevelDetail;
    public const int MapEditor_SelectScene = EGameEventID.ShowSelectMap;
    /// <summary>
    /// Resolves to 1501, also eComGameEvent.SHOW_LEVEL_CUSTOM_RANK.
    /// </summary>
    public const int MapEditor_ShowCustom = SystemEventIDType.EnterEditorFromBattle;
    public const int MapEditor_UploadResult = 1707;
    public const int MapEditor_UploadResultState = 1708;
    public const int NETWORK_CONNECTING = 1709;
    public const int NETWORK_CONNECT_SUCCESS = 1710;
    public const int OpenCertificate = (int)EEventType.LevelMap_ShowCertificate;
    public const int ShowToast = GameEventID.UIEvent_PopTips;
}

public static class SYS_EVENT
{
    public const int BATTLE_FAIL = SysEvent.FailCue;
    /// <summary>
    /// Resolves to 1014, the same key as SPGame.GameEvent.TYPE.LEVEL_END_WIN once that member is
    /// cast to int.
    /// </summary>
    public const int BATTLE_WIN = GameEventID.UIEvent_BattleWin;
    public const int EXTERNAL_EVENT_HIDE_LOGO_AND_BACKGROUND = 1800;
    public const int SCREEN_CAPTURING = SysEvent.ShareCompleted;
}

public static class EUiEvents
{
    /// <summary>
    /// Resolves to 1300, the key of EGameEvent.EGameEvent_ClickOnDecorationType.
    /// </summary>
    public const int ChangeShowingDecorationType = EGameEvent.EGameEvent_ClickOnDecorationType;
    public const int CloseExchangeShop = 1900;
    public const int CloseHandBook = 1901;
    public const int FillExchangeShopItemData = SysEvent.PET_EXCHANGE_CHANGE;
    public const int GetDayRewardAfterVideoCompleted = 1902;
    public const int HandBookItemSelected = 1903;
    public const int OpenHandBook = 1904;
    public const int SetDecorationInactive = SysEvent.PET_BUY_NEW;
    public const int ShowExchangeShop = 1906;
    public const int UpdateMainSceneCoin = EGameEvent.EGameEvent_UpdateResource;
}

public static class DaldanexEvents
{
    public const int UI_COMMON_SHOW_MSGBOX = GameEventID.UIEvent_PopTips;
    public const int UI_CUSTOM_MAP_LIKE = EGameEventID.OnResLikeCustomMap;
    public const int UI_MAPEDITOR_CUSTOM_LEVEL_DETAIL_SHOW = EGameEventID.ShowCustomLevelDetail;
    public const int UI_MAPEDITOR_CUSTOM_LEVEL_RANK_HELP_SHOW = EventArgs.LCL_SHOWHELP;
    /// <summary>
    /// The holder's only own ids are 2000 and 2001; the rest alias other holders.
    /// </summary>
    public const int UI_MAPEDITOR_CUSTOM_LEVEL_UPLOAD_SUCCEED = 2000;
    /// <summary>
    /// A screen's InitTeacher: TeacherSys loads the guide scene when a guide waits, and shows it once loaded.
    /// </summary>
    public const int UI_MAPEDITOR_LEVEL_CUSTOM_INIT_TEACHER = SysEventType.TeacherLoad;
    public const int UI_MAPEDITOR_RANK_REWARD_RECEIVE_DIALOG_SHOW = 2001;
    public const int UI_WAIT_RESPONSE_HIDE = EGameEventID.HideWaitingMask;
}

public static class UIEvent
{
    public static class SaveMap
    {
        /// <summary>
        /// Show the save dialog (param: the editor's MapEditorMapData).
        /// </summary>
        public const int Show = SysEvent.UIMapEditorControl_SaveMap;
        /// <summary>
        /// Show takes SysEvent's number, and Hide takes 2601 from the enum through the cast.
        /// </summary>
        public const int Hide = (int)EventTypeEnum.E_Event_SaveMapCallBack;
    }

    public static class Teacher
    {
        /// <summary>
        /// Resolves to 1603 (SysEventType.TeacherLoad), so showing the teacher raises the load
        /// event.
        /// </summary>
        public const int Show = DaldanexEvents.UI_MAPEDITOR_LEVEL_CUSTOM_INIT_TEACHER;
    }
}

public static class EventName
{
    /// <summary>
    /// Own ids 2200 to 2215, one per name.
    /// </summary>
    public const int AdDisappear = 2200;
    public const int BattleRevival = 2201;
    public const int BattleShow = 2202;
    public const int CollectCoins = 2203;
    public const int Exit = 2204;
    public const int GetDoubleCoins = 2205;
    public const int GetMoreTime = 2206;
    public const int NextLevel = 2207;
    public const int OnEarnCoins = 2208;
    public const int OnFailedReasonIndicator = 2209;
    public const int ResetGame = 2210;
    public const int ReviveExit = 2211;
    public const int ReviveReset = 2212;
    public const int ShareGame = 2213;
    public const int ShowBattleResult = 2214;
    public const int ShowLevelResult = 2215;
}

public static class eComGameEvent
{
    /// <summary>
    /// Resolves to 1508, the key of SystemEventIDType.UploadMapData.
    /// </summary>
    public const int GAME_SYS_BEGIN_CAPTURE = SystemEventIDType.UploadMapData;
    public const int GAME_SYS_BEGIN_UPLOAD_COIN_MAP = 2300;
    /// <summary>
    /// Resolves to 1707, the key of EventArgs.MapEditor_UploadResult.
    /// </summary>
    public const int GAME_SYS_BEGIN_UPLOAD_MAP = EventArgs.MapEditor_UploadResult;
    public const int GAME_SYS_BEGIN_WATCH_ADS = 2301;
    public const int GAME_SYS_END_WATCH_ADS = 2302;
    public const int HIDE_BATTLE_SUCCESS = SystemEventIDType.ToEditorFromBattle;
    public const int OnWatchAdsOkSeeAnswer = 2303;
    /// <summary>
    /// Resolves to 1018 and SHOW_TIPS to 1000, both from GameEventID.
    /// </summary>
    public const int RESTART_BATTLE_GAME = GameEventID.UIEvent_RestartGame;
    public const int SHOW_LEVEL_CUSTOM_RANK = SystemEventIDType.EnterEditorFromBattle;
    public const int SHOW_TIPS = GameEventID.UIEvent_PopTips;
}

public static class EventDefine
{
    public const int StartSelect = 2400;
    /// <summary>
    /// Takes its number from SysEvent; StartSelect, TilePropertyRefresh and UIMapEditorCameraMove
    /// are own ids 2400 to 2402.
    /// </summary>
    public const int TilePropertyChanged = SysEvent.UIMapEditorTileDetailInfo_Show;
    public const int TilePropertyRefresh = 2401;
    public const int UIMapEditorCameraMove = 2402;
}

public static class UIEventIds
{
    public const int UIMAPEDITOR_ARMY_CHOOSE_UNITLIST_HIDE = 2500;
    public const int UIMAPEDITOR_ARMY_DRAGMODEL_HIDE = 2501;
    public const int UIMAPEDITOR_LEVEL_HIDE = 2502;
    public const int UIMAPEDITOR_LEVEL_SHOW = 2503;
    public const int UIMAPEDITOR_TILE_DRAGMODEL_HIDE = 2504;
}

public enum EventTypeEnum
{
    /// <summary>
    /// Save the map being edited.
    /// </summary>
    E_Event_Replay_Click = 2600,
    E_Event_SaveMapCallBack = 2601,
    /// <summary>
    /// An enum member may take a const int, so E_Event_ShowSingleMessage is 1000 and reaches the
    /// tip listeners once cast back.
    /// </summary>
    E_Event_ShowSingleMessage = GameEventID.UIEvent_PopTips,
    E_Event_StartCreateMap = 2602,
    E_Event_UpdateAllLevel = 2603,
}

public static class EventTypeEnumExtension
{
    /// <summary>
    /// Lets callers write EventTypeEnum.E_Event_SaveMapCallBack.ToInt() instead of a cast;
    /// E_Event_ShowSingleMessage.ToInt() gives 1000.
    /// </summary>
    public static int ToInt(this EventTypeEnum id)
    {
        return (int)id;
    }
}

public static class MAP_EVENTS
{
    public const int RefreshDragItem = 2700;
}

public static class EnumGameEvent
{
    /// <summary>
    /// Takes its number from SysEvent.
    /// </summary>
    public const int MONSTEROUT = SysEvent.MonsterHasKilled;
}

namespace SPGame
{
    public class GameEvent
    {
        public enum TYPE
        {
            /// <summary>
            /// global:: makes the name resolve to the top-level struct whatever types SPGame holds;
            /// the member is 1014.
            /// </summary>
            LEVEL_END_WIN = global::GameEventID.UIEvent_BattleWin,
            /// <summary>
            /// Own id 2900; as an enum member it needs an (int) cast before use as a key.
            /// </summary>
            LEVEL_END_LOSE = 2900,
        }
    }
}
