/// <summary>
/// Event ids the town's files name under other holders. Where a holder's event is an EEventType
/// member (the same event under another name), it has that member's value, so that a trigger under one
/// name reaches a listener under the other; the rest are the town's own ids, 6000 and up (clear of
/// EEventType and of the protocol ids).
/// </summary>
public enum ClientEventType
{
    CharEvent = EEventType.CharEvent_Update,
    SelectBuilding = EEventType.DiamondShop_SelectBuilding,
    GridNoAble = EEventType.BuildingCombineTips_Show,
    GridFull = EEventType.NoBuildingCanCombineTips_Show,
}

public static class ClientEvent
{
    public const int Unlock_Expand_Show_Area = (int)EEventType.ShowMapAreaFx;
}

public enum GameEventType
{
    SelectBuildingTypeInDiamondBuildingUI = EEventType.DiamondShop_SelectType,
    SelectBuildingInDiamondBuildingUI = EEventType.DiamondShop_SelectBuilding,
    CombinationUpdateRedPoint = EEventType.UpdateCombinationRedPoint,
    DiamondUnlockBuildingUpdateRedpoint = EEventType.UpdateRedPoint_NewBuilding,
    ReddotChanged = 6000,
    ChosenCardDrag = 6001,
}

public static class GameEvents
{
    public const int UpdateItemCount = (int)EEventType.UpdateItemCount;
    public const int OnPeopleCountUpdate = (int)EEventType.UpdatePeopleCount;
    public const int OnTeacherAvailable = 6010;
}

public enum EGameEventCode
{
    ShowLockBusinessmanIcon = 6020,
}

public enum EGameEventType
{
    ShakePop = EEventType.CharEvent_Update, // a new character event for its button (ClientEventType.CharEvent)
}

public enum EUIEventIdConfig
{
    UI_RecruitRetPanel = 6040,
}
