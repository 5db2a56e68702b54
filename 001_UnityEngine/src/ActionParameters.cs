/*
 * Holds the shared state that every code action reads and changes while a program runs: map size,
 * the tile grid, the pet's current tile, collection counters, the current and last action, and
 * bounds checks used before indexing the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionParameters
{
    // 玩家操作控制器
    public Transform m_petObject;
    public PlayerController m_petController;

    // 地图参数
    public int m_rowCount;
    public int m_columnCount;
    public Dictionary<int, TileData>[][] m_levelTileDatas; // 3维坐标分别表示 行，列，层。其中行，列的设定不同于正常的数学矩阵理解。测试地图建议保存了一个关卡的按照这个数据格式的文件，提升了测试效率。
    public TileData m_curTile; // 玩家当前位置的云方块

    // 游戏的统计条件
    public Dictionary<int, GetCollectableData> m_curGetStarDatas; // 通用的继承自可收集物工具条件type为1. 收集精灵type为2，收集工具3,怪物4, 箱子5

    public Dictionary<int, GetCollectableData> m_toolDatas; // 个人无用

    public CodeAction m_currentAction;
    public CodeAction m_lastAction;
    public List<SpecialTileBehavior> m_specialTileLists; // 储存所有拥有特殊行为的云方块脚本组件 使用场景一个是用于清除删除特殊行为
    public List<SuccessCondition> m_successConditions;

    // 不接受方块越界
    public bool IsOutOfRange(int nextRow, int nextColumn)
    {
        // Valid rows are 0 to m_rowCount−1 and valid columns are 0 to m_columnCount−1, so with 5
        // rows both row 5 and row −1 report out of range.
        if (nextColumn < 0 || nextColumn >= m_columnCount || nextRow >= m_rowCount || nextRow < 0)
        {
            return true;
        }
        return false;
    }

    // 不接受方块层级越界
    public bool IsLevelOutOfRange(int row, int column, int nextLevel)
    {
        // The map check runs first so an off-map cell never indexes m_levelTileDatas. A cell also
        // counts as out of range when it has no tile at that level.
        if (!IsOutOfRange(row, column) &&
            m_levelTileDatas[row][column].ContainsKey(nextLevel))
        {
            return false;
        }
        return true;
    }
}
