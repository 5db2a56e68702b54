/// <summary>
/// Event keys of the minesweeper screens and systems, under the holder names their files use. The
/// bus has one int key space: these keys sit in 20000-20999, clear of EEventType and of the protocol
/// command ids (10001 and up to 10083, 99999, 1000000 and up). Where one file triggers an event under
/// one name and another listens for it under another name, the two names are given the same key
/// (written as a reference to the first), so the trigger reaches the listener.
/// </summary>
public static class E_GameEvent
{
    public const int EvtEnterLevelBattle = 20101;
    public const int EvtEnterDifficultyLevelBattle = 20102;
    public const int Open_BattleBottom = 20103;
    public const int UI_ReadyGo = EventName.BattleShow;
    public const int UI_ShowSuccessResult = EventName.ShowBattleResult;
    public const int UI_ResetScore = EventName.ResetGame;
    public const int UI_NextLevel = EventName.NextLevel;
    public const int UI_ChangeToDoubleAd = EventName.GetDoubleCoins;
    public const int UI_ExitBattle = EventName.Exit;
}

public static class SysGameEvent
{
    public const int EVENT_BATTLE_START_NORMAL = 20201;
    public const int EVENT_BATTLE_START_MILESTONE = 20202;
    public const int EVENT_BATTLE_SETCURPLAY = 20203;
    public const int EVENT_BATTLE_START = 20204;
    public const int EVENT_BATTLE_SETTLE_SAVERECORD_RSP = 20205;
}

public static class Client
{
    public static class GameEventType
    {
        public const int BattleStart = EventName.BattleShow;
        public const int BattleExit = EventName.Exit;
        public const int BattleReset = EventName.ResetGame;
        public const int DoubleCoinsBegin = EventName.GetDoubleCoins;
        public const int LevelFinishedBegin = EventName.OnEarnCoins;
        public const int LevelFinishedEnd = EventName.CollectCoins;
        public const int SuccessToDoubleTime = UIBase.START_PVE_DOUBLE_TIME_SHOW;
        public const int SuccessToCoinRoulette = UIBase.START_PVE_GAME_ADD_LEVEL;
        public const int VideoADBegin = 20301;
        public const int VideoADFinished = 20302;
        public const int VideoEnd = 20303;
    }
}

public static class EventType
{
    public const int EnterNormalBattle = E_GameEvent.EvtEnterLevelBattle;
    public const int EnterDifficultyBattle = E_GameEvent.EvtEnterDifficultyLevelBattle;
    public const int EnterLevelBattle = E_GameEvent.Open_BattleBottom;
    public const int EnterUnlimitBattle = SysGameEvent.EVENT_BATTLE_START_NORMAL;
    public const int ExitBattle = EventName.Exit;
    public const int ResumeBattle = 20401;
    public const int PauseBattle = 20402;
}

public static class EventGameCenter
{
    public const int OnShowBroad = SysGameEvent.EVENT_BATTLE_START;
    public const int OnHided = EventName.Exit;
}

public static class SystemEventKind
{
    public const int ShowFailedResult = EventName.ShowLevelResult;
    public const int CloseFailedResult = EventName.Exit;
    public const int LevelBattleRestart = EventName.ResetGame;
    public const int CaptureFailedResult = EventName.ShareGame;
    public const int SignUIShow = 20501;
    public const int SignUIHided = 20502;
    public const int PlayCoinsEffect = 20503;
}

public static class GameEventDef
{
    /// <summary>
    /// The shared tip banner (UITips) shows the string of event 150.
    /// </summary>
    public const int EVT_TipsMessage = 150;
    public const int EVT_SIGN = 20601;
    public const int EVT_UpdateSignState = 20602;
    public const int EVT_UpdateCurrency = 20603;
    public const int EVT_ON_LEVEL_USED_TIME_LIST_SHOWED = 20604;
    public const int EVT_LEVEL_USED_TIME_LIST_HIDDEN = 20605;
    public const int EVT_ON_RETURN_LEVEL_USED_TIME_LIST = 20606;
}
