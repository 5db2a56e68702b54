/// <summary>
/// Why a round ended; None while it goes on.
/// </summary>
public enum FailedReason
{
    None,
    Exit,
    TimeUp,
    TriggerMine,
    MoreThan1Min,
}

/// <summary>
/// What a line of the result panel shows (SuccessInfo, UIResultInfo).
/// </summary>
public enum ResultType
{
    Level,
    Time,
    MaxCombo,
    MineCount,
    TotalScore,
}

/// <summary>
/// NGUI tween groups of the minesweeper popups: group 0 plays the slide-in, group 1 the slide-out.
/// </summary>
public enum UITweenerGroup
{
    Show = 0,
    Hide = 1,
}

/// <summary>
/// A tile's status after play (TileData.Status, and the monster Animator's AnimState): the status
/// ids a map gives its tiles are table ids, so these stay below them.
/// </summary>
public enum TileStatus
{
    Open = 1,
    Rest = 2,
    Hit = 3,
    AfterUseTool = 4,
}

/// <summary>
/// Compared with a tile's status and a monster's needed tool: 0 is a tile with nothing on it, and
/// a monster that needs no tool.
/// </summary>
public static class TileStatusping
{
    public const int HIDE = 0;
}
