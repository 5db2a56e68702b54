using System;
using UnityEngine;

public enum Direction
{
    Forward,
    Backward,
    Left,
    Right,
    Up,
    Down,
    None
}

public enum ArenaAchievementState
{
    NotFinished = 0,
    Finished = 1,
}

public enum SpecialTile
{
    None = 0,
    StartPoint = 1,
    EndPoint = 2,
    SnowMan = 3
}

enum ChapterDiffculty
{
    /// <summary>
    /// Starting at 0 keeps the older effect display.
    /// </summary>
    None = 0, //从0 开始维持旧版特效显示
    Beginner = 1, //案例1- 欢乐魔境
    Rudimental = 2, //案例2-生物基地 
    Advanced = 3, //案例3-夏日森林
    HighClass = 4, //案例4- 黄金地 
    Practised = 5, //案例5- 水晶城 
    Specialistic = 6, //案例6- 恶魔之核  
}

/// <summary>
/// Numbered clockwise from Left, not in declared order.
/// </summary>
public enum MapEditorTileDirection
{
    Up = 1,
    Down = 3,
    Left = 0,
    Right = 2
}

enum TeachType
{
    TeachMessageAction = 1,

    TeachDragAction = 2,

    TeachClickAction = 3,

    TeachPointerAction = 4,

    TeachClick3DAction = 5
}

public enum HandItemType
{
    Tile = 1,
    TileBehavior = 2,
    Action = 3,
}

public enum TileMonoControlType
{
    ControlCamera,
    Brush,
    Rubber
}

public enum TileBehaviorType
{
    NormalPath = 0,
    Monster = 1,
    Block = 2,
    Coins = 3,
    Condition = 4,
    SnowMan = 5,
    EndPoint = 6,
    Tools = 7,
    Boss = 8,
    StartPoint = 9
}

public enum TileType
{
    Decoration = 0,
    NormalPath = 1,
    // puzzle: a tile of several colours (an action that looks for a tile behaviour steps onto it)
    MultiColor = 2,
}

public enum RedDotEvent
{
    None,

    MainHome_HandBook,

    // 主页 - 图鉴按钮
    MainHome_Shop,

    // 主页 - 商店按钮
    HandBook_Item,

    // 有新物体出现
    MainHome_Achievement,

    // 完成任务
    MainHome_ExchangeShop,
    // 开启兑换商店
}

public enum TeacherScene
{
    UIBattle = 1,
    UILevelMap = 2,
    UIMainHome = 3,
    UILevelCustomRank = 4,
    LevelCustomMap = 5,
    UICreateMap = 6,
    UILevelCustom = 7,
}

public enum CodeActionStatus
{
    Running = 0,
    Succeed = 1,
    ActionFailed = 2,
}

/// <summary>
/// 游戏语言配置
/// </summary>
[System.Serializable]
public enum Language
{
    /// <summary>
    /// The stored value is the number, so reordering would change saved settings.
    /// </summary>
    SIMPLIFIED_CHINESE = 0, // 简体中文
    TRADITIONAL_CHINESE = 1, // 繁體中文
    ENGLISH = 2 // 英文
}


public enum LevelType
{
    New = 0,
    Self = 1,
    StoryLevel = 2,
    Other = 3,
}

/// <summary>
/// 关卡标记
/// </summary>
public enum LevelSellState
{
    OnFree = 0, // 自由地块的关卡
    OnSales = 1, // 商店购买的关卡
}

public enum HandBookItemType
{
    TilePrefabs = 1,
    ToolsAndConditions = 2,
    Blocks = 3,
    Scenes = 4,
    Actions = 5,
    Achievement = 6,
    Chapter = 7
}
