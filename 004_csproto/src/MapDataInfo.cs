using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 地图模型数据
/// </summary>
[ProtoContract]
public class MapDataInfo
{
    /// <summary>
    /// 行数
    /// </summary>
    [ProtoMember(1)]
    public int Row = 0;
    /// <summary>
    /// 列数
    /// </summary>
    [ProtoMember(2)]
    public int Column = 0;
    /// <summary>
    /// Tile信息列表
    /// </summary>
    [ProtoMember(3)]
    public List<TileData> Tiles = new List<TileData>();
    /// <summary>
    /// 起点
    /// </summary>
    [ProtoMember(4)]
    public TileData StartPoint = null;
    /// <summary>
    /// 终点
    /// </summary>
    [ProtoMember(5)]
    public TileData EndPoint = null;

    /// <summary>
    /// Holds the answer blocks as a tree. ComplexAnswerAction entries carry their own child lists.
    /// </summary>
    [ProtoMember(6)]
    public List<AnswerAction> m_answers = new List<AnswerAction>();

    /// <summary>
    /// 难度
    /// </summary>
    [ProtoMember(8)]
    public int Level = 0;
    [ProtoMember(9)]
    public int PetDirection = 0;

    [ProtoMember(10)]
    public List<ActionCount> Actions = new List<ActionCount>();

    [ProtoMember(11)]
    public string MapName = "";
    [ProtoMember(12)]
    public string AuthorName = "";

    /// <summary>
    /// Stored as a copy by SetScore, so later edits to the caller's list do not reach this map.
    /// </summary>
    [ProtoMember(13)]
    public List<int> Scoring = new List<int>();
    /// <summary>
    /// 胜利条件列表
    /// </summary>
    [ProtoMember(14)]
    public List<SuccessCondition> SuccessCondition = new List<SuccessCondition>();
    
	[ProtoMember(15)]
    public int SceneID = 0;

    [ProtoMember(16)]
    public string FileName = string.Empty;
    /// <summary>
    /// Has no ProtoMember, so it is not serialized and is None after every deserialization.
    /// </summary>
    public MapDesignerType MapDesignerType = MapDesignerType.None;
    public MapDataInfo()
    {
    }

    /// <summary>
    /// 默认生成一个指定行列的地图
    /// </summary>
    public MapDataInfo(int row, int column,int prefabID)
    {
        // Fills the grid row by row, all at level 0 with the same prefab. For example, 3 rows by 4
        // columns gives 12 tiles, ordered (0,0),(0,1)...(2,3). A row or column of zero or less
        // gives no tiles.
        List<TileData> tiles = new List<TileData>();
        for (int i = 0; i < row; i++)
        {
            for (int j = 0; j < column; j++)
            {
                TileData tile = new TileData(i, j,0, prefabID);
                tiles.Add(tile);
            }
        }

        Row = row;
        Column = column;
        Tiles = tiles;
        StartPoint = null;
        EndPoint = null;
    }

    /// <summary>
    /// 设置作者名字
    /// </summary>
    public void SetAuthorName(string name)
    {
        AuthorName = name;
    }

    /// <summary>
    /// 设置Mapname
    /// </summary>
    public void SetMapName(string name)
    {
        MapName = name;
    }

    /// <summary>
    /// 设置相关代码
    /// </summary>
    public void SetActions(List<ActionCount> actions)
    {
        // A null list is ignored. Existing actions are merged into, not cleared.
        if (actions != null)
        {
            foreach (ActionCount ac in actions)
            {
                AddAction(ac);
            }
        }
    }

    /// <summary>
    /// 添加代码指令
    /// </summary>
    public void AddAction(ActionCount action)
    {
        // The list can be null after deserializing a map that has no actions.
        if(Actions == null)
        {
            Actions = new List<ActionCount>();
        }

        // Keeps at most one entry per ActionType. A repeated type only overwrites the count of the
        // existing entry, and the passed object is then discarded. A null action throws here.
        foreach (ActionCount ca in Actions)
        {
            if (action.ActionType == ca.ActionType)
            {
                ca.Count = action.Count;
                return;
            }
        }

        // Stores the caller's object itself, so later changes to it change the map.
        Actions.Add(action);
    }

    /// <summary>
    /// 设置起点
    /// </summary>
    public void SetStartPoint(TileData startPoint)
    {
        StartPoint = startPoint;
    }

    public void SetAnswers(List<AnswerAction> answers)
    {
        // Stores the caller's list itself, not a copy.
        m_answers = answers;
    }
   
    /// <summary>
    /// 设置小精灵初始方向
    /// </summary>
    public void SetPetDirection(int angle)
    {
        PetDirection = angle;
    }

    /// <summary>
    /// 设置胜利条件
    /// </summary>
    public void SetSuccessCondition(List<SuccessCondition> successCondis)
    {
        // Deep-copies each condition so the map does not share lists with the editor. A null
        // argument throws.
        SuccessCondition = new List<SuccessCondition>();
        foreach (SuccessCondition sc in successCondis)
        {
            SuccessCondition newSC = new SuccessCondition(sc.ConditionID, sc.ConditionCount);
            newSC.SetConditionObjects(sc.ObjectIDs);
            SuccessCondition.Add(newSC);
        }
    }
    
    /// <summary>
	/// 设置星级评分
	/// </summary>
    public void SetScore(List<int> scores)
    {
		// Copies the scores. A null argument throws.
		Scoring = new List<int>();
        foreach (int score in scores)
        {
            Scoring.Add(score);
        }
    }

    public void SetSceneID(int sceneID)
    {
        SceneID = sceneID;
    }
    /// <summary>
    /// 检测坐标是否越界
    /// </summary>
    public bool CheckOutOfMap(int row, int column)
    {
        // Valid coordinates are 0..Row-1 and 0..Column-1. Level is not checked.
        return row < 0 || row >= Row || column >= Column || column < 0;
    }

    /// <summary>
    /// 获取某坐标处的TileData
    /// </summary>
    public TileData GetTileData(int row, int col, int level)
    {
        // Returns the first tile matching row, column and level, or null when none matches.
        return Tiles.Find(x => x.Row == row && x.Column == col && x.Level == level);
    }

    /// <summary>
    /// 删除某坐标上的TileData
    /// </summary>
    public bool RemoveTileData(int row, int col, int level)
    {
        // If no tile matches, Remove(null) finds nothing and returns false.
        var tile = GetTileData(row, col, level);
        return Tiles.Remove(tile);
    }

    /// <summary>
    /// 设置某坐标上的TileData
    /// </summary>
    public void SetTileData(TileData data)
    {
        int row = data.Row;
        int column = data.Column;
        int level = data.Level;

        // Removing first keeps one tile per (row, column, level). The replacement goes to the end
        // of the list, so list order is not grid order.
        RemoveTileData(row, column, level);
        Tiles.Add(data);
    }

    /// <summary>
    /// 获取某个坐标下有数据的TileData列表
    /// 仅适用与放置道具时的堆叠效果
    /// </summary>
    public List<TileData> GetTileDownList(int row, int col, int level)
    {
        // Returns the tiles at this cell on every level up to and including the given level, in
        // list order, not sorted by level.
        return Tiles.FindAll(x => x.Row == row && x.Column == col && x.Level <= level);
    }

    /// <summary>
    /// 是否有起点砖块
    /// </summary>
    public bool HasStartTile()
    {
        return StartPoint != null;
    }
    /// <summary>
    /// 是否有终点砖块
    /// </summary>
    public bool HasEndTile()
    {
        return EndPoint != null;
    }

    public int GetAllAnswerActionCount()
    {
        return GetAnswerActionsCount(m_answers);
    }

    /// <summary>
    /// Counts every block, including nested ones. For example, a ComplexAnswerAction with two
    /// children plus one plain block gives 1+2+1 = 4. A null list counts as 0.
    /// </summary>
    public int GetAnswerActionsCount(List<AnswerAction> answerList)
    {
        int total = 0;
        if (answerList != null)
        {
            foreach (AnswerAction answerAction in answerList)
            {
                total++;
                ComplexAnswerAction complexAnswerAction = answerAction as ComplexAnswerAction;
                if (complexAnswerAction != null)
                {
                    total += GetAnswerActionsCount(complexAnswerAction.m_kidList);
                }
            }
        }
        return total;
    }

    public override string ToString()
    {
        string info = "[alex]MapData:\n";
        info += string.Format("MapName:{0}\n",MapName);
        info += string.Format("SceneID:{0}\n",SceneID);
        info += string.Format("SuccessCondition:{0}\n",SuccessCondition.Count);
        foreach (var cond in SuccessCondition)
        {
            info += string.Format("\tConditionID:{0},ConditionCount:{1}\n",cond.ConditionID,cond.ConditionCount);
        }
        info += string.Format("Actions:{0}\n",Actions.Count);
        info += string.Format("m_answers:{0}\n",m_answers.Count);
        info += string.Format("Scores:{0}\n",Scoring.Count);
        foreach (var score in Scoring)
        {
            info += string.Format("\tScores:{0}\n",score);
        }
        return info;
    }
}

/// <summary>
/// Tile砖块数据，包括每个砖块的行、列、Level、模型prefabID等
/// </summary>
[ProtoContract]
public class TileData
{
    /// <summary>
    /// Scene references are not ProtoMembers and are always null after deserialization.
    /// </summary>
    public Transform m_tileParent = null;
    public Transform m_tileTransform = null;
    /// <summary>
    /// 行坐标
    /// </summary>
    [ProtoMember(1)]
    public int Row = 0;
    /// <summary>
    /// 列坐标
    /// </summary>
    [ProtoMember(2)]
    public int Column = 0;
    /// <summary>
    /// Prefab的ID
    /// </summary>
    [ProtoMember(3)]
    public int PrefabID = 0;
    /// <summary>
    /// Y轴旋转
    /// </summary>
    [ProtoMember(4)]
    public float Rotation_Y = 0;
    /// <summary>
    /// Y轴偏移
    /// </summary>
    [ProtoMember(5)]
    public float Position_Y = 0;
    /// <summary>
    /// Level
    /// </summary>
    [ProtoMember(6)]
    public int Level = 0;

    [ProtoMember(7)]
    public TileDirection TileDirection = TileDirection.Forward;

    [ProtoMember(8)]
    public int Status = 0;

    [ProtoMember(9)]
    public int Hp = 0;
    public TileData()
    { }

    public TileData(int row, int column, int level, int prefabID)
    {
        Row = row;
        Column = column;
        Level = level;
        PrefabID = prefabID;
    }

    /// <summary>
    /// 设置Y轴偏移
    /// </summary>
    public void SetPositionOffset(float posY)
    {
        Position_Y = posY;
    }

    /// <summary>
    /// 设置Rotation
    /// </summary>
    public void SetTileRotation(int angle)
    {
        // The int angle is stored as a float.
        this.Rotation_Y = angle;
    }

    /// <summary>
    /// 设置Prefab
    /// </summary>
    public void SetTilePrefab(int prefabID)
    { 
        PrefabID = prefabID;
    }

    public void SetTileDirection(TileDirection direction)
    {
        this.TileDirection = direction;
    }

    /// <summary>
    /// 设置Tile的行为表现
    /// </summary>
    /// <param name="tileBehaviorID">行为编号，data里配置用</param>
    public void SetTileBehavior(int tileBehaviorID)
    {
        // Status carries the tile behavior ID.
        Status = tileBehaviorID;
    }

    public void SetHp(int hp)
    {
        Hp = hp;
    }
}

/// <summary>
/// 代码指令枚举
/// </summary>
[ProtoContract]
public enum CodeActionType
{
    /// <summary>
    /// 前进
    /// </summary>
    Forward = 1,
    /// <summary>
    /// 后撤
    /// </summary>
    Backward = 2,
    /// <summary>
    /// 左转
    /// </summary>
    Left = 3,
    /// <summary>
    /// 右转
    /// </summary>
    Right = 4,
    /// <summary>
    /// 如果  
    /// </summary>
    If =5,
    /// <summary>
    /// 当 
    /// </summary>
    While=6,
    /// <summary>
    /// 攻击怪物
    /// </summary>
    Attack = 7,
    /// <summary>
    /// 重复
    /// </summary>
    For = 8,
    /// <summary>
    /// 使用道具
    /// </summary>
    UseTool = 9,
    /// <summary>
    /// 跳跃
    /// </summary>
    Jump = 10,
    /// <summary>
    /// 打雪球
    /// </summary>
    Attack_SnowBall = 11,
    /// <summary>
    /// 向前跳一下
    /// </summary>
    Jump_Forward = 12,
    /// <summary>
    /// 向后跳一下
    /// </summary>
    Jump_Backward = 13,
    /// <summary>
    /// 向左跳一下
    /// </summary>
    Jump_Left = 14,
    
    /// <summary>
    /// 向右跳一下
    /// </summary>
    Jump_Right = 15,

    // puzzle: the names the code-puzzle files give these actions
    FORWARD = Forward,
    MoveForward = Forward,
    BACK = Backward,
    MoveBackward = Backward,
    LEFT = Left,
    MoveLeft = Left,
    RIGHT = Right,
    MoveRight = Right,
    IF = If,
    WHILE = While,
    ATTACK = Attack,
    FOR = For,
    USE_TOOL = UseTool,
    ToolAction = UseTool,
    MoveWithDirection = Jump,
    RANGEDATTACK = Attack_SnowBall,
    RangedAttack = Attack_SnowBall,
    FireBall = Attack_SnowBall,
    DIRECT_JUMP_FORWARD = Jump_Forward,
    JumpForward = Jump_Forward,
    DIRECT_JUMP_BACK = Jump_Backward,
    JumpBack = Jump_Backward,
    JumpBackward = Jump_Backward,
    DIRECT_JUMP_LEFT = Jump_Left,
    JumpLeft = Jump_Left,
    DIRECT_JUMP_RIGHT = Jump_Right,
    JumpRight = Jump_Right,
}

/// <summary>
/// Number of times one command may be used in a map.
/// </summary>
[ProtoContract]
public class ActionCount
{
    /// <summary>
    /// 行为指令
    /// </summary>
    [ProtoMember(1)]
    public CodeActionType ActionType = CodeActionType.Forward;
    /// <summary>
    /// 可使用次数
    /// </summary>
    [ProtoMember(2)]
    public int Count = 0;
    public ActionCount() { }
    public ActionCount(CodeActionType actionType, int count)
    {
        ActionType = actionType;
        Count = count;
    }
	public ActionCount(int actionType, int count)
    {
        // The int is cast without a range check, so a value outside CodeActionType is stored as
        // is.
        ActionType = (CodeActionType)actionType;
        Count = count;
    }
}


/// <summary>
/// 胜利条件枚举
/// </summary>
public enum SuccessConditionType
{
    // puzzle: named as the code-puzzle files name them, each type once (the editor walks the members)
    /// <summary>
    /// 到达终点
    /// </summary>
    None=0,
    /// <summary>
    /// 使用代码步数
    /// </summary>
    CollectBKND=1,
    /// <summary>
    /// 收集道具
    /// </summary>
    CollectionsOnMap=2,
    /// <summary>
    /// 消灭小怪
    /// </summary>
    MonstersOnMap = 3,
    /// <summary>
    /// 击败Boss
    /// </summary>
    BossesOnMap = 4,
    /// <summary>
    /// 清除指定大小的雪堆
    /// </summary>
    BlocksOnMap = 5,

    /// <summary>
    /// 堆一个雪人
    /// </summary>
    SnowManCount = 6,
    /// <summary>
    /// The count of the answer's actions (a level made in the editor)
    /// </summary>
    ActionsCount = 7,
    AnswerToCountSteps = 8,
}

/// <summary>
/// 胜利条件
/// </summary>
[ProtoContract]
public class SuccessCondition
{
    /// <summary>
    /// 胜利条件ID
    /// </summary>
    [ProtoMember(1)]
    public int ConditionID = 0;
    /// <summary>
    /// 条件数量1-N（N=1步数，道具、怪物1-N）
    /// </summary>
    [ProtoMember(2)]
    public int ConditionCount = 0;
    /// <summary>
    /// 相关的TileObjects或代码逻辑的ID列表
    /// </summary>
    [ProtoMember(3)]
    public List<int> ObjectIDs = new List<int>();

    public SuccessCondition() { }

    public SuccessCondition(int conditionID, int count)
    {
        ConditionID = conditionID;
        ConditionCount = count;
    }

    /// <summary>
    /// Copies the IDs so the condition does not share the caller's list. A null argument throws.
    /// </summary>
    public void SetConditionObjects(List<int> objects)
    {
        ObjectIDs = new List<int>();
        foreach (int obj in objects)
        {
            ObjectIDs.Add(obj);
        }
    }
}

/// <summary>
/// 方向枚举
/// </summary>
[ProtoContract]
public enum TileDirection
{
    /// <summary>
    /// These numeric values are written to map data, so changing them changes how saved maps read
    /// back.
    /// </summary>
    Forward = 0,
    Backward = 1,
    Left = 2,
    Right = 3,
    // puzzle
    Up = Forward,
    Down = Backward,
}
/// <summary>
/// 基础代码图块
/// </summary>
[ProtoInclude(20, typeof(ComplexAnswerAction))]
[ProtoInclude(25, typeof(ExtraAnswerAction))]
[ProtoContract]
public class AnswerAction
{
    /// <summary>
    /// Subclass fields 1 and 2 use their own numbering, separate from these base fields 1 and 2.
    /// </summary>
    [ProtoMember(1)]
    public CodeActionType m_actionType = CodeActionType.Forward;
    /// <summary>
    /// 是否锁定
    /// </summary>
    [ProtoMember(2)]
    public bool m_lock = false;
}
/// <summary>
/// 复杂代码图块
/// </summary>
[ProtoContract]
public class ComplexAnswerAction : AnswerAction
{
    [ProtoMember(1)]
    public int m_extraValue = 0;
    [ProtoMember(2)]
    public List<AnswerAction> m_kidList = new List<AnswerAction>();
}

/// <summary>
/// 额外代码图块
/// </summary>
[ProtoContract]
public class ExtraAnswerAction : AnswerAction
{
    [ProtoMember(1)]
    public int m_extraValue = 0;
}
/// <summary>
/// 地图类型
/// </summary>
public enum MapDesignerType
{
    None = 0,
    /// <summary>
    /// 新地图
    /// </summary>
    New = 1,
    /// <summary>
    /// 自己地图
    /// </summary>
    Self = 2,
    /// <summary>
    /// 他人地图
    /// </summary>
    OtherPlayer = 3,
    /// <summary>
    /// 官方地图
    /// </summary>
    Official = 4,
    // puzzle: the main-line levels (edited in story mode, listed from the server) and other players' maps under
    // the names the code-puzzle files use; coin-tile maps and the level designers' own maps
    Story = Official,
    StoryMode = Official,
    FromServer = Official,
    Designer = OtherPlayer,
    COIN_TILE = 5,
    Designer_1 = 6,
}
