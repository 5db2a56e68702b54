/*
 * Holds the editor's in-memory copy of a custom map: grid size, scene entry, default tile IDs, a
 * flat list of tiles, and the answer, action, condition and scoring lists. It is built either from
 * a stored MapDataInfo or from explicit dimensions. Both paths resolve the scene ID against
 * DICT_SCENES.Para and then fill each missing row/column/level cell with a default tile, so a
 * coordinate lookup finds a tile for every cell in the grid. MapEditorMapDataToMapData turns it
 * back into a MapDataInfo, rebuilding the start and end points from the tiles flagged as special.
 * The query methods scan m_tileList linearly.
 */
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class MapEditorMapData
{
    #region 地图集合数据

    /// <summary>
    /// Status IDs written onto the tiles chosen as start and end point when a stored map is loaded.
    /// The end ID is also written back on save.
    /// </summary>
    public static int startPointID = 5000003;
    public static int endPointID = 5000002;

    public int m_row;                                       //横向批次
    public int m_col;                                       //纵向批次
    public int m_level;                                     //层级
    public int m_sceneID;                                   //场景ID
    public SCENES_DATA m_sceneData;                         //场景数据
    public int m_defaultRoadID;                             //默认道路ID
    public int m_defaultDecorationID;                       //默认装饰ID
    public string m_mapName;                                //名字
    public string m_fileName;
    public string m_capture;                                //截图
    public string m_authorName;                             //作者名字
    public List<int> m_scores;                              //评分
    public MapDesignerType m_mapDesignerType;               //地图类型

    /// <summary>
    /// Lookups by coordinate use Find, which returns the first matching tile. If loaded data holds
    /// two tiles for one cell, only the earlier one is seen.
    /// </summary>
    public List<MapEditorTileData> m_tileList = new List<MapEditorTileData>();

    public List<AnswerAction> m_answers = new List<AnswerAction>();

    public List<ActionCount> m_actions = new List<ActionCount>();

    public List<SuccessCondition> m_successCondition = new List<SuccessCondition>();
    #endregion

    public MapEditorMapData()
    {
    }

    /// <summary>
    /// 构造地图编辑器的地图数据类
    /// </summary>
    /// <param name="mapData"></param>
    public MapEditorMapData(MapDataInfo mapData)
    {
        m_row = mapData.Row;
        m_col = mapData.Column;
        m_mapName = mapData.MapName;
        m_fileName = mapData.FileName;
        m_capture = mapData.FileName;
        m_authorName = mapData.AuthorName;
        m_sceneID = mapData.SceneID;
        // A scene ID of 0 is replaced by the first key the dictionary enumerates, before the
        // lookup below runs.
        if (m_sceneID == 0)
        {
            Debugger.LogError("[dev]场景id:{0},读表出错", m_sceneID);
            foreach (var item in DICT_SCENES.Para)
            {
                m_sceneID = item.Key;
                break;
            }
        }

        DICT_SCENES.Para.TryGetValue(m_sceneID, out m_sceneData);
        // Lookup fallbacks: one specific missing ID is swapped for a fixed alternative, and if
        // that also fails, the first dictionary entry is used.
        if (m_sceneData == null)
        {
            Debugger.LogError("[dev]场景id:{0},读表出错", m_sceneID);
            if (m_sceneID == 6000009)
            {
                Debugger.LogError("[dev]使用其他场景代替:{0}", m_sceneID);
                m_sceneID = 6000007;
                DICT_SCENES.Para.TryGetValue(m_sceneID, out m_sceneData);
            }
            if (m_sceneData == null)
            {
                foreach (var item in DICT_SCENES.Para)
                {
                    m_sceneID = item.Key;
                    m_sceneData = item.Value;
                    break;
                }
            }
        }
        // The third element of the scene's SIZE entry gives the number of levels used when filling
        // the grid.
        m_level = m_sceneData.SIZE[2];
        m_defaultRoadID = m_sceneData.TILE_ROAD;
        m_defaultDecorationID = m_sceneData.TILE_DEFAULT;
        List<TileData> tileReadList = null;
        // Missing tile data is treated as an empty list, so the grid below becomes all default
        // tiles.
        if (mapData.Tiles == null)
        {
            tileReadList = new List<TileData>();
        }
        else
        {
            tileReadList = mapData.Tiles;
        }
        m_tileList = new List<MapEditorTileData>();
        foreach (var item in tileReadList)
        {
            MapEditorTileData tileData = new MapEditorTileData(item);
            m_tileList.Add(tileData);
        }
        // Adds a default tile for every cell the stored data lacks. Level 0 gets the scene's
        // default decoration as prefab ID, and higher levels get prefab 0. Example: a 2 by 3 map
        // with 2 levels has 12 cells, so if the data held 5 distinct in-range tiles, 7 are added.
        // Each Exists call scans the whole list, so the cost grows with cells times tiles.
        for (int row = 0; row < m_row; row++)
        {
            for (int col = 0; col < m_col; col++)
            {
                for (int level = 0; level < m_level; level++)
                {
                    if (!m_tileList.Exists(x => x.m_row == row && x.m_col == col && x.m_level == level))
                    {
                        int defaultDecoration = 0;
                        if (level == 0)
                        {
                            defaultDecoration = m_defaultDecorationID;
                        }
                        MapEditorTileData data =
                            new MapEditorTileData(row, col, level, defaultDecoration, 0, SpecialTile.None);
                        m_tileList.Add(data);
                    }
                }
            }
        }

        TileData startPoint = mapData.StartPoint;
        TileData endPoint = mapData.EndPoint;
        // Marks special tiles by matching coordinates. The start point is tested first, so a tile
        // matching both points becomes the start, and every other tile has its special flag
        // cleared.
        foreach (var item in m_tileList)
        {
            if (startPoint != null && item.m_row == startPoint.Row && item.m_col == startPoint.Column && item.m_level == startPoint.Level)
            {
                item.m_statusId = startPointID;
                item.m_specialTile = SpecialTile.StartPoint;
            }
            else if (endPoint != null && item.m_row == endPoint.Row && item.m_col == endPoint.Column && item.m_level == endPoint.Level)
            {
                item.m_statusId = endPointID;
                item.m_specialTile = SpecialTile.EndPoint;
            }
            else
            {
                item.m_specialTile = SpecialTile.None;
            }

        }
        m_answers = mapData.m_answers;
        m_actions = mapData.Actions;
        m_successCondition = mapData.SuccessCondition;
        m_scores = mapData.Scoring;
        m_mapDesignerType = mapData.MapDesignerType;
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="row"></param>
    /// <param name="col"></param>
    /// <param name="level"></param>
    /// <param name="mapName"></param>
    /// <param name="fileName"></param>
    /// <param name="capture"></param>
    /// <param name="authorName"></param>
    /// <param name="mapDesignerType"></param>
    public MapEditorMapData(int row, int col, int level, int sceneID, string mapName, string fileName, string capture
        , string authorName, MapDesignerType mapDesignerType)
    {
        m_row = row;
        m_col = col;
        m_level = level;
        m_mapName = mapName;
        m_fileName = fileName;
        m_capture = capture;
        m_authorName = authorName;
        m_sceneID = sceneID;
        if (m_sceneID == 0)
        {
            Debugger.LogError("[dev]场景id:{0},读表出错", m_sceneID);
            foreach (var item in DICT_SCENES.Para)
            {
                m_sceneID = item.Key;
                break;
            }
        }

        // Same scene fallback as the other constructor, without the special-case substitute ID.
        DICT_SCENES.Para.TryGetValue(m_sceneID, out m_sceneData);
        if (m_sceneData == null)
        {
            Debugger.LogError("[dev]场景id:{0},读表出错", m_sceneID);
            foreach (var item in DICT_SCENES.Para)
            {
                m_sceneID = item.Key;
                m_sceneData = item.Value;
                break;
            }
        }
        m_defaultRoadID = m_sceneData.TILE_ROAD;
        m_defaultDecorationID = m_sceneData.TILE_DEFAULT;
        // m_tileList is still the empty list from its initializer here, so every one of the row ×
        // col × level cells gets a fresh default tile.
        for (int row1 = 0; row1 < m_row; row1++)
        {
            for (int col1 = 0; col1 < m_col; col1++)
            {
                for (int level1 = 0; level1 < m_level; level1++)
                {
                    if (!m_tileList.Exists(x => x.m_row == row1 && x.m_col == col1 && x.m_level == level1))
                    {
                        int defaultDecoration = 0;
                        if (level1 == 0)
                        {
                            defaultDecoration = m_defaultDecorationID;
                        }
                        MapEditorTileData data = new MapEditorTileData(row1, col1, level1, defaultDecoration, 0, SpecialTile.None);
                        m_tileList.Add(data);
                    }
                }
            }
        }

        m_mapDesignerType = mapDesignerType;
    }

    /// <summary>
    /// 将商城数据转化为编辑器数据
    /// </summary>
    /// <returns></returns>
    public MapEditorMapData MapDataToMapEditorMapData(MapDataInfo mapData)
    {
        MapEditorMapData mapEditorMapData = new MapEditorMapData(mapData);
        return mapEditorMapData;
    }

    public MapDataInfo MapEditorMapDataToMapData()
    {
        MapDataInfo mapData = new MapDataInfo();
        mapData.Row = m_row;
        mapData.Column = m_col;
        mapData.MapName = m_mapName;
        mapData.FileName = m_fileName;
        mapData.AuthorName = m_authorName;
        mapData.Tiles = new List<TileData>();
        mapData.SceneID = m_sceneID;
        // Each tile is copied. The start tile also becomes StartPoint with status 0, and its
        // facing is written to PetDirection; the end tile becomes EndPoint with status endPointID.
        // Rotation is the direction's enum value times 90, so value 3 gives 270. If several tiles
        // carry the same flag, the last one in the list wins; with none, the point is left as the
        // new MapDataInfo set it.
        foreach (var item in m_tileList)
        {
            TileData tileData = item.MapEditorTileDataToTileData();
            if (item.m_specialTile == SpecialTile.StartPoint)
            {
                tileData.Status = 0;
                TileData startPoint = new TileData(item.m_row, item.m_col, item.m_level, item.m_prefabId)
                {
                    Status = 0,
                    Rotation_Y = (int)item.m_prefabDirection * 90
                };
                mapData.StartPoint = startPoint;
                mapData.PetDirection = (int)item.m_prefabDirection * 90;
            }
            else if (item.m_specialTile == SpecialTile.EndPoint)
            {
                tileData.Status = endPointID;
                TileData endPoint = new TileData(item.m_row, item.m_col, item.m_level, item.m_prefabId)
                {
                    Status = endPointID,
                    Rotation_Y = (int)item.m_prefabDirection * 90
                };
                mapData.EndPoint = endPoint;
            }
            mapData.Tiles.Add(tileData);
        }
        mapData.Actions = m_actions;
        mapData.m_answers = m_answers;
        mapData.SuccessCondition = m_successCondition;
        mapData.Scoring = m_scores;
        mapData.MapDesignerType = m_mapDesignerType;
        return mapData;
    }

    /// <summary>
    /// 查找tile
    /// </summary>
    /// <param name="row"></param>
    /// <param name="col"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public MapEditorTileData GetTile(int row, int col, int level)
    {
        // Returns null when no tile sits at that cell.
        return m_tileList.Find(x => x.m_row == row && x.m_col == col && x.m_level == level);
    }

    /// <summary>
    /// 查找tile
    /// </summary>
    /// <param name="statusID"></param>
    /// <returns></returns>
    public List<MapEditorTileData> GetTiles(int statusID)
    {
        return m_tileList.FindAll(x => x.m_statusId == statusID);
    }

    public MapEditorTileData GetStartTile()
    {
        return m_tileList.Find(x => x.m_specialTile == SpecialTile.StartPoint);
    }

    public MapEditorTileData GetEndTile()
    {
        return m_tileList.Find(x => x.m_specialTile == SpecialTile.EndPoint);
    }

    public List<MapEditorTileData> GetTileDownList(int row, int col, int level)
    {
        // Tiles at the same row and column strictly below the given level; the next method returns
        // those strictly above.
        return m_tileList.FindAll(x => x.m_row == row && x.m_col == col && x.m_level < level);
    }

    public List<MapEditorTileData> GetTileUpList(int row, int col, int level)
    {
        return m_tileList.FindAll(x => x.m_row == row && x.m_col == col && x.m_level > level);
    }

    public List<MapEditorTileData> GetTileCubeList(int row, int col, int level)
    {
        // Returns the 3×3×3 block centred on the cell, the centre tile included, so at most 27
        // tiles and fewer at the grid's edges.
        return m_tileList.FindAll(x => x.m_row >= row - 1 && x.m_row <= row + 1 &&
                                              x.m_col >= col - 1 && x.m_col <= col + 1 &&
                                              x.m_level >= level - 1 && x.m_level <= level + 1);
    }
    /// <summary>
    /// 查找tile个数
    /// </summary>
    /// <param name="statusID"></param>
    /// <returns></returns>
    public int GetTileStatusCount(int statusID)
    {
        return m_tileList.FindAll(x => x.m_statusId == statusID).Count;
    }

    /// <summary>
    /// 查找tile个数
    /// </summary>
    /// <param name="statusID"></param>
    /// <returns></returns>
    public List<int> GetTileStatusCount(List<int> statusID)
    {
        // Gives one count per requested ID, in the same order. A repeated ID is counted again, and
        // an empty input gives an empty list.
        List<int> count = new List<int>();
        foreach (var item in statusID)
        {
            count.Add(GetTileStatusCount(item));
        }
        return count;
    }
}
