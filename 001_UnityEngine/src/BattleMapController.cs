/*
 * Turns a map's MapDataInfo into tile GameObjects under one shared parent transform, lets the
 * editor set start and end points and replace single tiles, and loads, saves and uploads the map.
 * Most properties forward straight to MapData, so MapData must be assigned before they are read,
 * whether by SetMapData, LoadLevelMapDataFile, LoadCustomMapDataFile or LoadStoryLevel.
 * CreateBattleMap rebuilds every tile. ModifyTile swaps one tile's data and rebuilds it, and the
 * start and end point setters both go through it. CalculateCustomMapInfo fills the behavior,
 * action and decoration counts that the fill helpers and both server requests read, so it must run
 * before them. m_fullName holds the path built by the last load or save.
 */
using UnityEngine;
using TelmeDex;
using System.Collections.Generic;
using System;
using csproto;
using ProtoBuf;

public class BattleMapController
{
    public bool m_isInEditor = true;

    // 地图数据 ID 

    private string m_mapID = string.Empty;

    //自定义关卡的情况下才有
    private Dictionary<int, int> m_actionCount = new Dictionary<int, int>();
    /// <summary>
    /// Maps tile Status (behavior ID) to the number of non-decoration tiles carrying it, while
    /// m_actionCount maps answer action type to use count; CalculateCustomMapInfo rebuilds both,
    /// and only the FillCS helpers read them.
    /// </summary>
    private Dictionary<int, int> m_behaviorCount = new Dictionary<int, int>();

    //tile信息 
    public TileData this[int row, int col, int level]
    {
        // Linear search over every tile; returns null when nothing matches the row, column and
        // level.
        get
        {
            return MapData.Tiles.Find((x) =>
            {
                return x.Row == row
                && x.Column == col
                && x.Level == level;
            });
        }
        set
        {
            // Removes the first match and appends value, so the tile moves to the end of the list;
            // if nothing matches, Remove finds nothing and value is simply added. No GameObject is
            // rebuilt here, unlike ModifyTile.
            TileData tile = MapData.Tiles.Find((x) =>
            {
                return x.Row == row
                    && x.Column == col
                    && x.Level == level;
            });
            MapData.Tiles.Remove(tile);
            MapData.Tiles.Add(value);
        }
    }
    public int Row { get { return MapData.Row; } }
    public int Column { get { return MapData.Column; } }
    public string MapName { get { return MapData.MapName; } set { MapData.SetMapName(value); ; } }
    public int SceneID
    {
        get { return MapData.SceneID; }
        set { MapData.SceneID = value; }
    }

    public List<ActionCount> ActionsCount { get { return MapData.Actions; } set { MapData.SetActions(value); } }
    public List<AnswerAction> m_answers { get { return MapData.m_answers; } set { MapData.SetAnswers(value); } }
    public TileData m_startTile { get { return MapData.StartPoint; } set { MapData.SetStartPoint(value); } }
    /// <summary>
    /// Only this accessor tolerates a missing MapData: the getter returns null and the setter does
    /// nothing.
    /// </summary>
    public TileData m_endTile { get { return MapData != null ? MapData.EndPoint : null; } set { if (MapData != null) { MapData.EndPoint = value; } } }
    public int m_petDirection { get { return MapData.PetDirection; } set { MapData.SetPetDirection(value); } }
    public static Transform m_mapParent;
    /// <summary>
    /// Static, so every controller shares one root; the first read with none set creates an empty
    /// GameObject named "MapParent".
    /// </summary>
    public static Transform MapParent
    {
        get
        {
            if (m_mapParent != null)
            {
                return m_mapParent;
            }
            m_mapParent = new GameObject("MapParent").transform;
            return m_mapParent;
        }
        set
        {
            m_mapParent = value;
        }
    }
    public MapDataInfo MapData { get; set; }
    public List<int> Scoring
    {
        get { return MapData.Scoring; }
        set { MapData.SetScore(value); }
    }
    /// <summary>
    /// Path built by the last LoadCustomMapDataFile, SaveMapDataAsFile, LoadStoryLevel or
    /// SaveStoryLevel call; the story-level save prompts report it.
    /// </summary>
    public  string m_fullName { get; private set; }

    /// <summary>
    /// Recomputed on each read by scanning all tiles, like the other *OnMap properties below.
    /// </summary>
    public Dictionary<int, int> CollectionsOnMap
    {
        get { return GetPartCount(TileBehaviorType.Coins); }
    }

    public List<int> ConditionsOnMap
    {
        get
        {
            // Builds distinct behavior IDs, end points first, then conditions not seen already;
            // for example, end points [5] and conditions [7, 5] give [5, 7].
            var endpointsOnMap = GetPartCountList(TileBehaviorType.EndPoint);
            var conditionsOnMap = GetPartCountList(TileBehaviorType.Condition);
            List<int> allConditions = new List<int>();
            foreach (var endpoint in endpointsOnMap)
            {
                if (!allConditions.Contains(endpoint))
                {
                    allConditions.Add(endpoint);
                }
            }
            foreach (var cond in conditionsOnMap)
            {
                if (!allConditions.Contains(cond))
                {
                    allConditions.Add(cond);
                }
            }
            return allConditions;
        }
    }
    public Dictionary<int, int> ToolsOnMap
    {
        get
        {
            return GetPartCount(TileBehaviorType.Tools);
        }
    }

    public List<SuccessCondition> SuccessConditions
    {
        get { return MapData.SuccessCondition; }
        set { MapData.SuccessCondition = value; }
    }

    public Dictionary<int, int> MonstersOnMap
    {
        get { return GetPartCount(TileBehaviorType.Monster); }
    }

    public Dictionary<int, int> BossesOnMap
    {
        get { return GetPartCount(TileBehaviorType.Boss); }
    }

    public int SnowManCount
    {
        get { return GetSnowManCount(); }
    }

    public Dictionary<int, int> BlocksOnMap
    {
        get { return GetPartCount(TileBehaviorType.Block); }
    }

    public void SetMapParent(Transform parent)
    {
        MapParent = parent;
    }



    public string MapID
    {
        get { return m_mapID; }
        set { m_mapID = value; }
    }

    public MapDesignerType DesignerType
    {
        get { return MapData.MapDesignerType; }
    }

    private int m_decorationTileCount = 0;
    public int DecorationTileCount
    {
        get { return m_decorationTileCount; }
    }
    /// <summary>
    /// Destroys all existing tile objects, builds a fresh holder and instance for each tile, then
    /// re-applies the start and end points so their status and visuals are rewritten.
    /// </summary>
    public  void CreateBattleMap()
    {
        NGUITools.DestroyChildren(MapParent);

        foreach (var tile in MapData.Tiles)
        {
            // The cached holder was a child of MapParent that was just destroyed, so it is cleared
            // to make CreateNewTile build a new one.
            tile.m_tileParent = null;
            CreateNewTile(tile);
        }

        if (m_startTile != null)
        {
            SetMapStartPoint(m_startTile.Row, m_startTile.Column, m_startTile.Level);
        }
        if (m_endTile != null)
        {
            // m_endTile is already set here, so SetMapEndPoint first resets this tile to status 0
            // and rebuilds it, then marks it as the end point again and rebuilds it once more.
            SetMapEndPoint(m_endTile.Row, m_endTile.Column, m_endTile.Level);
        }
    }

    /// <summary>
    /// Builds or reuses a holder named "row-col-level" under MapParent, places the prefab instance
    /// inside it at local zero, then attaches the behavior component that matches the tile's
    /// Status.
    /// </summary>
    public void CreateNewTile(TileData newTileData)
    {
        if (newTileData.m_tileTransform != null)
        {
            GameObject.Destroy(newTileData.m_tileTransform.gameObject);
        }

        Transform tileParent = newTileData.m_tileParent;
        if (tileParent == null)
        {
            tileParent = new GameObject(string.Format("{0}-{1}-{2}", newTileData.Row, newTileData.Column, newTileData.Level)).transform;
            tileParent.parent = MapParent;
        }

        // Row maps to x, Column to negative z, and each level adds 0.5 height; for example, row 2,
        // column 3, level 1 with Position_Y 0 gives (2, 0.5, -3).
        tileParent.transform.localPosition = new Vector3(newTileData.Row, (newTileData.Position_Y + newTileData.Level * 0.5f), -newTileData.Column);
        tileParent.transform.localScale = Vector3.one;
        tileParent.transform.localEulerAngles = new Vector3(0, newTileData.Rotation_Y, 0);
        newTileData.m_tileParent = tileParent;

        // For unknown prefab IDs CreateTile returns an empty GameObject, so this branch still runs
        // and SetSpecialTileBehavior returns before adding anything.
        GameObject tileInstance = CreateTile(newTileData.PrefabID);
        if (tileInstance != null)
        {
            newTileData.m_tileTransform = tileInstance.transform;
        
            tileInstance.transform.parent = tileParent;
            tileInstance.transform.localPosition = Vector3.zero;    
            tileInstance.transform.localScale = Vector3.one;
            tileInstance.transform.localEulerAngles = Vector3.zero;
        
            SetSpecialTileBehavior(newTileData);
        }

        // Placing a known prefab resets Status to 0 on the first lower-level tile found in the
        // same row and column; the break means any further lower tiles keep their status.
        if (newTileData.PrefabID > 0 && DICT_TILE_PREFAB.Para.ContainsKey(newTileData.PrefabID))
        {
            foreach (var tile in MapData.Tiles)
            {
                if (tile.Row == newTileData.Row && tile.Column == newTileData.Column && tile.Level < newTileData.Level)
                {
                    tile.Status = 0;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Removes any existing TileBehavior, then adds the subclass chosen by the behavior type of the
    /// tile's Status and calls Init on it. Decoration prefabs, unknown prefabs and behavior types
    /// not listed get no component.
    /// </summary>
    public void SetSpecialTileBehavior(TileData tileData)
    {
        Transform tileInstance = tileData.m_tileTransform;
        if (tileInstance != null)
        {
            TileBehavior tileBehavior = tileInstance.GetComponent<TileBehavior>();
            if (tileBehavior != null)
            {
                // Unity's Destroy takes effect at the end of the frame, so the old component is
                // still attached while the new one is added.
                GameObject.Destroy(tileBehavior);
                tileBehavior = null;
            }
    
            if (!DICT_TILE_PREFAB.Para.ContainsKey(tileData.PrefabID))
            {
                return;
            }
    
            if (!TilePrefabDataLoader.IsDecorationTile(tileData.PrefabID))
            {
                TileBehaviorType type = TilePrefabDataLoader.GetTileBehaviorType(tileData.Status);
                if (type == TileBehaviorType.Monster
                    || type == TileBehaviorType.Block
                    || type == TileBehaviorType.Boss)
                {
                    tileBehavior = tileInstance.gameObject.AddComponent<MonsterTileBehavior>();
                }
                else if (type == TileBehaviorType.Tools
                        || type == TileBehaviorType.Coins)
                {
                    tileBehavior = tileInstance.gameObject.AddComponent<ToolCollectTileBehavior>();
                    // Tools and coins reset their holder's Y rotation, so they ignore Rotation_Y.
                    tileData.m_tileParent.localEulerAngles = Vector3.zero;
                }
                else if (type == TileBehaviorType.Condition)
                {
                    tileBehavior = tileInstance.gameObject.AddComponent<SpecialTileBehavior>();
                }
                else if (type == TileBehaviorType.EndPoint)
                {
                    tileBehavior = tileInstance.gameObject.AddComponent<TreasureBoxTileBehavior>();
                }
                else if (type == TileBehaviorType.SnowMan)
                {
                    tileBehavior = tileInstance.gameObject.AddComponent<SnowManTileBehavior>();
                }
                else if (type == TileBehaviorType.NormalPath
                    || type == TileBehaviorType.StartPoint)
                {
                    tileBehavior = tileInstance.gameObject.AddComponent<TileBehavior>();
                }
            }
            if (tileBehavior != null)
            {
                tileBehavior.Init(tileData);
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab at the PREFAB_PATH of the table row; an unknown ID yields an empty
    /// GameObject named "null" rather than null.
    /// </summary>
    GameObject CreateTile(int prefabID)
    {
        TILE_PREFAB_DATA data;
        if (DICT_TILE_PREFAB.Para.TryGetValue(prefabID, out data))
        {
            string path = data.PREFAB_PATH;
            return UnityEngine.Object.Instantiate(ResLoader.Load<GameObject>(path)) as GameObject;
        }
        return new GameObject("null");
    }

    public TileData GetTileDataInMap(int row, int column, int level)
    {
        return MapData.Tiles.Find((x) =>
        {
            return x.Row == row
            && x.Column == column
            && x.Level == level;
        });
    }

    /// <summary>
    /// Succeeds only if the cell is inside the map and a tile exists at that exact level; it sets
    /// the start-point status, rebuilds the tile and stores it. Unlike SetMapEndPoint, it leaves
    /// any previous start tile's status unchanged.
    /// </summary>
    public bool SetMapStartPoint(int row, int column, int level)
    {
        if (!MapData.CheckOutOfMap(row, column))
        {
            TileData tile = GetTileDataInMap(row, column, level);
            if (tile != null)
            {
                tile.Status = TilePrefabDataLoader.StartPointBehaviorID;
                ModifyTile(tile);
                m_startTile = tile;
                return true;
            }
        }
        return false;
    }

    public bool SetMapEndPoint(int row, int column, int level)
    {
        if (!MapData.CheckOutOfMap(row, column))
        {
            TileData tile = GetTileDataInMap(row, column, level);
            if (tile != null)
            {
                // The previous end tile is returned to status 0 and rebuilt before the new one is
                // marked, so only one tile holds the end-point status.
                if (m_endTile != null)
                {
                    m_endTile.Status = 0;
                    ModifyTile(m_endTile);
                }
                m_endTile = tile;
                tile.Status = TilePrefabDataLoader.EndPointBehaviorID;
                ModifyTile(tile);
                return true;
            }
        }
        return false;
    }

    public void SetMapPetDirection(int direction)
    {
        m_petDirection = direction;
    }

    public void SetAnswers(List<AnswerAction> answerList)
    {
        m_answers = answerList;
    }

    public bool LoadLevelMapDataFile(string fileName)
    {
        // Assigns the result directly rather than through SetMapData, so null lists in the file
        // stay null.
        MapData = DataLoaderCommon.Load<MapDataInfo>("Levels/", fileName);
        if (MapData != null)
        {
            return true;
        }
        else
        {
            Debugger.LogError("[ahin] 地图数据文件不存在");
            return false;
        }
    }

    public bool LoadCustomMapDataFile(string fileName)
    {
        // The directory and file name are joined with no separator added; for example, "level1"
        // becomes MyCustomMapPath + "level1.bytes".
        m_fullName = Singleton<CommonConstant>.Instance.MyCustomMapPath + fileName + ".bytes";
        if (System.IO.Directory.Exists(Singleton<CommonConstant>.Instance.MyCustomMapPath))
        {
            try
            {
                byte[] byData = System.IO.File.ReadAllBytes(m_fullName);
                System.IO.MemoryStream m = new System.IO.MemoryStream(byData);
                TelmeDexSerializer ed = new TelmeDexSerializer();
                MapData = (MapDataInfo)ed.Deserialize(m, null, typeof(MapDataInfo));
                return true;
            }
            catch (Exception e)
            {
                // A file that fails to read or deserialize is deleted, and control falls through
                // to the not-found log, so the method returns false.
                Debugger.LogError("[ahin]  文件名 = {0}  错误信息:{1}  堆栈信息:{2}",fileName,e.Message,e.StackTrace);
                if (System.IO.File.Exists(m_fullName))
                {
                    Debugger.LogWarning("[ahin] 删除失效的地图数据文件 fullName = {0}",m_fullName);
                    System.IO.File.Delete(m_fullName);
                }
                
            }

        }
        Debugger.LogError("[ahin]  地图数据文件不存在  {0}",fileName);
        return false;
    }

    //保存地图数据文件
    public bool SaveMapDataFile(bool isCustomLevel)
    {
        // For story levels, success or failure is only reported through an editing prompt, and the
        // method returns true either way. For custom levels, a successful save also updates the
        // local record and persists it.
        bool isSaved = SaveMapDataAsFile(MapData, isCustomLevel);
        if (!isCustomLevel)
        {
            if (isSaved)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, string.Format("主线关卡保存成功:路径 {0},是否存在 ：{1}", m_fullName, System.IO.File.Exists(m_fullName))));
            }
            else
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, string.Format("主线关卡保存失败:路径 {0},是否存在 ：{1}", m_fullName, System.IO.File.Exists(m_fullName))));
            }
            return true;
        }
        else
        {

            if (isSaved)
            {
                Debugger.Log("[ahin] 保存成功");
                //保存本地数据
                {
                    // Reuses the local record with the same FileName when one exists, otherwise
                    // builds a new one; either way it is marked NotUpload and stamped with the
                    // current player and m_mapID.
                    ObjMap objMap = Singleton<GameSaver>.Instance.Recoder.MapsManager.MapsDesignedBySelf.Find(x => x.FileName == MapData.FileName);
                    if (objMap == null)
                    {
                        objMap = new ObjMap();
                        objMap.FileName = MapData.FileName;
                    }
                    objMap.MapName = MapData.MapName;
                    objMap.State = MapDataState.NotUpload;
                    objMap.DesignerID = Singleton<GameSaver>.Instance.Recoder.PlayerID;
                    objMap.DesignerName = Singleton<GameSaver>.Instance.Recoder.PlayerName;
                    objMap.MapID = m_mapID;
                    Singleton<GameSaver>.Instance.Recoder.MapsManager.UpdateMapsDesignedBySelf(objMap);
                    Singleton<GameSaver>.Instance.SaveToFile();

                    UnitySingleton<GameDataManager>.Instance.CustomMapCreated(objMap.MapName);
                }
                return true;
            }
            else
            {
                Debugger.Log("[ahin] 保存错误");
                return isSaved;
            }
        }
    }

    /// <summary>
    /// Checks for non-null data, a SceneID present in DICT_SCENES and a non-empty name, firing a
    /// prompt and returning false on the first failure. It then builds the story path with a "/"
    /// separator, or the custom path by direct concatenation, creating the custom directory if
    /// needed, and returns FileEx.SaveAsset's result.
    /// </summary>
    public bool SaveMapDataAsFile(MapDataInfo mapData, bool isCustomLevel)
    {
        if (mapData == null)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "删除失败,地图数据为空"));
            return false;
        }

        if (!DICT_SCENES.Para.ContainsKey(mapData.SceneID))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "删除失败,地图背景id为0"));
            Debugger.LogError("[ahin] 场景编号{0}错误！", mapData.SceneID);
            return false;
        }

        if (string.IsNullOrEmpty(mapData.MapName))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "删除失败,地图名字不可以为空"));
            Debugger.LogError("[ahin] 地图名字不可以为空！");
            return false;
        }

        m_fullName = string.Empty;
        if (!isCustomLevel)
        {
            m_fullName = string.Format("{0}/{1}.bytes", Singleton<CommonConstant>.Instance.StoryLevelPath, mapData.FileName);
        }
        else
        {
            
            if (!System.IO.Directory.Exists(Singleton<CommonConstant>.Instance.MyCustomMapPath))
            {
               System.IO.Directory.CreateDirectory(Singleton<CommonConstant>.Instance.MyCustomMapPath);
            }
            m_fullName = Singleton<CommonConstant>.Instance.MyCustomMapPath + mapData.FileName + ".bytes";
        }

        if (string.IsNullOrEmpty(m_fullName))
        {
        return false;
        }

        return FileEx.SaveAsset<MapDataInfo>(m_fullName, mapData);
    }

    /// <summary>
    /// Replaces whatever tile occupies the same row, column and level. It clears the old holder's
    /// children, swaps the data entry in Tiles with the new one at the end of the list, and builds
    /// the new tile's visuals.
    /// </summary>
    public void ModifyTile(TileData newTileData)
    {
        TileData oldTile = GetTileDataInMap(newTileData.Row, newTileData.Column, newTileData.Level);

        if (oldTile != null && oldTile.m_tileParent != null)
        {
            NGUITools.DestroyChildren(oldTile.m_tileParent);
        }

        if (oldTile != null)
        {
            TileData td = MapData.Tiles.Find((x) =>
            {
                return x.Row == oldTile.Row
                        && x.Column == oldTile.Column
                        && x.Level == oldTile.Level;
            });
            if (td != null)
            {
                MapData.Tiles.Remove(td);
            }
        }
        MapData.Tiles.Add(newTileData);

        // If newTileData carries no holder of its own, CreateNewTile makes a new one, and the old
        // holder object stays in the scene without children.
        CreateNewTile(newTileData);
    }

    /// <summary>
    /// Returns a Row-by-Column grid in which each cell maps level to tile; for example, a 3x4 map
    /// yields 12 dictionaries. A tile outside the bounds throws IndexOutOfRangeException, and two
    /// tiles at the same row, column and level make Dictionary.Add throw.
    /// </summary>
    public Dictionary<int,TileData>[][] GetTilesData()
    {
        Debugger.LogWarning("[ahin] m_mapName = {0}  m_sceneID = {1} ",MapName,SceneID);
        //x-row,Y-column
        Dictionary<int, TileData>[][] tilesData = new Dictionary<int, TileData>[MapData.Row][];//行数
        for (int x = 0; x < (MapData.Row); x++)
        {
            tilesData[x] = new Dictionary<int, TileData>[MapData.Column];//列数
            for (int y = 0; y < (MapData.Column); y++)
            {
                tilesData[x][y] = new Dictionary<int, TileData>(8);
            }
        }
        List<TileData> tilesDataOfMap = MapData.Tiles;
        for (int i = 0; i < tilesDataOfMap.Count; i++)
        {
            int tileRow = tilesDataOfMap[i].Row;
            int tileColumn = tilesDataOfMap[i].Column;
            tilesData[tileRow][tileColumn].Add(tilesDataOfMap[i].Level,tilesDataOfMap[i]);
        }
        return tilesData;
    }

    /// <summary>
    /// Reads m_startTile without a null check, so a start point must be set; when the tile has no
    /// instance, it returns Vector3.zero.
    /// </summary>
    public Vector3 GetPetOriginPosition()
    {
        if (m_startTile.m_tileTransform != null)
        {
            return m_startTile.m_tileTransform.position;
        }
        return Vector3.zero;
    }

    public void SetActionCount(List<ActionCount> actionsCount)
    {
        ActionsCount = actionsCount;
    }

    /// <summary>
    /// Replaces null lists with empty ones before adopting the data, so later loops and Add calls
    /// need no null checks.
    /// </summary>
    public void SetMapData(MapDataInfo mapdata)
    {
        if ((mapdata.Actions) == null)
        {
            mapdata.Actions = new List<ActionCount>();
        }
        if ((mapdata.m_answers) == null)
        {
            mapdata.m_answers = new List<AnswerAction>();
        }
        if ((mapdata.SuccessCondition) == null)
        {
            mapdata.SuccessCondition = new List<SuccessCondition>();
        }
        if ((mapdata.Scoring) == null)
        {
            mapdata.Scoring = new List<int>();
        }
        if ((mapdata.Tiles) == null)
        {
            mapdata.Tiles = new List<TileData>();
        }
        MapData = mapdata;
    }

    /// <summary>
    /// A scene ID of 0 is logged as an error but is still stored.
    /// </summary>
    public void SetSceneID(int sceneID)
    {
        if (sceneID == 0)
        {
            Debugger.LogError("[ahin] 场景编号为0");
        }
        SceneID = sceneID;
    }

    //获取当前地图上某类地砖挂件的数量（例如：所有boss,所有道具收集，所有专用条件block
    public Dictionary<int, int> GetPartCount(TileBehaviorType type)
    {
        // Maps each behavior ID of the given type to the number of tiles carrying it, skipping
        // statuses missing from DICT_TILE_BEHAVIOR_PREFAB; for example, Monster statuses 12, 12
        // and 15 give {12: 2, 15: 1}. Without MapData it logs and returns an empty dictionary.
        if (MapData == null)
        {
            Debugger.LogError("[wei]找不到挂件数量:{0}",type);
            return new Dictionary<int, int>();
        }
        int count = 0;

        Dictionary<int, int> map = new Dictionary<int, int>();
        TILE_BEHAVIOR_PREFAB_DATA behavior;
        foreach (TileData td in MapData.Tiles)
        {
            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(td.Status, out behavior))
            {
                if (behavior.TYPE == (int)type)
                {
                    if (map.TryGetValue(td.Status, out count))
                    {
                        count++;
                        map[td.Status] = count;
                    }
                    else
                    {
                        count = 1;
                        map.Add(td.Status, count);
                    }
                }
            }
        }
        return map;
    }

    /// <summary>
    /// Returns one total across all snowman behavior IDs rather than a count per ID, and it does
    /// not check MapData for null.
    /// </summary>
    public int GetSnowManCount()
    {
        int count = 0;
        TILE_BEHAVIOR_PREFAB_DATA behavior;
        foreach (TileData td in MapData.Tiles)
        {
            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(td.Status, out behavior))
            {
                if (behavior.TYPE == (int)TileBehaviorType.SnowMan)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the distinct behavior IDs of the given type in the order first seen, without counts.
    /// </summary>
    public List<int> GetPartCountList(TileBehaviorType type)
    {
        List<int> list = new List<int>();
        TILE_BEHAVIOR_PREFAB_DATA behavior;
        foreach (TileData td in MapData.Tiles)
        {
            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(td.Status, out behavior))
            {
                if (behavior.TYPE == (int)type)
                {
                    if (!list.Contains(td.Status))
                    {
                        list.Add(td.Status);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Adds to the existing counts, recursing into the children of ComplexAnswerAction, so the
    /// caller must clear the dictionary first. For example, one complex action holding two moves
    /// gives complex: 1 and move: 2.
    /// </summary>
    public void FillAnswerActionCount(List<AnswerAction> answerList, Dictionary<int, int> actionCount)
    {
        foreach (AnswerAction action in answerList)
        {
            if (!actionCount.ContainsKey((int)action.m_actionType))
            {
                actionCount.Add((int)action.m_actionType, 0);

            }
            actionCount[(int)action.m_actionType]++;

            ComplexAnswerAction cAction = action as ComplexAnswerAction;
            if (cAction != null)
            {
                FillAnswerActionCount(cAction.m_kidList, actionCount);
            }


        }
    }

    public void LoadStoryLevel(string fileName)
    {
        // Stripping ".bytes" first means "a" and "a.bytes" both resolve to StoryLevelPath +
        // "/a.bytes".
        fileName = fileName.Replace(".bytes", string.Empty);
        m_fullName = string.Format("{0}/{1}.bytes", Singleton<CommonConstant>.Instance.StoryLevelPath, fileName);
        if (!System.IO.Directory.Exists(Singleton<CommonConstant>.Instance.StoryLevelPath))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "地图数据文件夹不存在:{0}" + Singleton<CommonConstant>.Instance.StoryLevelPath));
            return;
        }
        try
        {
            byte[] byData = System.IO.File.ReadAllBytes(m_fullName);
            System.IO.MemoryStream m = new System.IO.MemoryStream(byData);
            TelmeDexSerializer ed = new TelmeDexSerializer();
            MapData = (MapDataInfo)ed.Deserialize(m, null, typeof(MapDataInfo));
        }
        catch (Exception e)
        {
            // On failure MapData keeps its previous value, and the error appears only as an
            // editing prompt.
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, string.Format("文件名:{0}  错误信息:{1}  堆栈信息:{2}", fileName, e.Message, e.StackTrace)));
        }
        
    }

    /// <summary>
    /// Runs the same checks as SaveMapDataAsFile against this controller's MapData and writes to
    /// the story-level path.
    /// </summary>
    public bool SaveStoryLevel()
    {
        if (MapData == null)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "保存失败,地图数据为空"));
            return false;
        }

        if (!DICT_SCENES.Para.ContainsKey(MapData.SceneID))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "保存失败,地图背景id为:{0}", MapData.SceneID));
            return false;
        }

        if (string.IsNullOrEmpty(MapData.MapName))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, "保存失败,地图名字不可以为空"));
            return false;
        }

        m_fullName = string.Format("{0}/{1}.bytes", Singleton<CommonConstant>.Instance.StoryLevelPath, MapData.FileName);
        if (string.IsNullOrEmpty(m_fullName))
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventID.MODIFYING_MAP_TRIGGER_EDITING_PROMPT, string.Format("m_fullName为空:{0}",m_fullName)));
            return false;
        }

        return FileEx.SaveAsset<MapDataInfo>(m_fullName, MapData);
    }

    /// <summary>
    /// Sends the upload request: the map ID and stars from the local record (empty and 0 if there
    /// is none), the name as Base64 of its UTF-8 bytes, the counts from the last
    /// CalculateCustomMapInfo, the full MapData, and the screenshot when it exists.
    /// </summary>
    public void OnReqUploadCustomMapToServer()
    {
        string map_id = string.Empty;
        int stars = 0;
        {
            ObjMap objMap = Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName(MapData.FileName);
            if (objMap != null)
            {
                map_id = objMap.MapID;
                stars = objMap.Stars;
            }
            
        }

        CSMsgReqBody csMsgReqBody = new CSMsgReqBody();
        int msgType = CSProtoExtension.Construct(csMsgReqBody, typeof(CSReqUploadCustomLevel));
        byte[] todecodeByte = System.Text.Encoding.UTF8.GetBytes(MapData.MapName);
        // Base64 turns every 3 bytes into 4 characters, so a 6-byte UTF-8 name is sent as 8
        // characters.
        string encodeStr = Convert.ToBase64String(todecodeByte);
        //基础信息，
        csMsgReqBody.UploadCustomLevel.mapName = encodeStr;//map->mapname
        csMsgReqBody.UploadCustomLevel.map_id = map_id;
        csMsgReqBody.UploadCustomLevel.fileName = MapData.FileName;
        csMsgReqBody.UploadCustomLevel.decorationTileCount = (uint)m_decorationTileCount;
        //map->地图上挂件的类型数量(map中ID为1，2的有多少个)
        FillCSTileAndBehaviorCount(csMsgReqBody.UploadCustomLevel.behaviorCount);
        //map->map中所有被用了的action, m_count[1] = 2被使用了2次,key = actionid,value = actionCount
        FillCSActionCount(csMsgReqBody.UploadCustomLevel.actionCount);
        //map->地图上星星数量
        csMsgReqBody.UploadCustomLevel.starCount = (uint)stars;
        //map->地图数据(地砖数据等等)
        csMsgReqBody.UploadCustomLevel.mapData = MapData;


        // The screenshot is looked up at CapturePath + FileName + ".jpg"; if the file is missing
        // or cannot be opened, the request is sent without capture_b64.
        string capturePath = Singleton<CommonConstant>.Instance.CapturePath + MapData.FileName + ".jpg";
        if (System.IO.File.Exists(capturePath))
        {
            System.IO.FileStream fs = null;
            try
            {
                fs = new System.IO.FileStream(capturePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (Exception e)
            {
                Debugger.LogError("[ahin] 读取截图文件失败 path = {0}  errMsg = {1}", capturePath, e.Message);
            }
            if (fs != null)
            {
                fs.Seek(0, System.IO.SeekOrigin.Begin);
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);
                fs.Close();
                fs.Dispose();
                fs = null;
                string captureB64 = Convert.ToBase64String(bytes);
                if (!string.IsNullOrEmpty(captureB64))
                {
                    csMsgReqBody.UploadCustomLevel.capture_b64 = captureB64;
                }
            }
        }
        
        GameSystem.NetSys.SendMsg(csMsgReqBody, msgType);
    }

    /// <summary>
    /// Appends one entry per key of m_behaviorCount without clearing the target list.
    /// </summary>
    public void FillCSTileAndBehaviorCount(List<CSCustomMapBehaviorCount> behaviors)
    {
        foreach (var behavior in m_behaviorCount)
        {
            CSCustomMapBehaviorCount cb = new CSCustomMapBehaviorCount();
            cb.behaviorID = (uint)behavior.Key;
            cb.count = (uint)behavior.Value;
            behaviors.Add(cb);
        }
    }

    /// <summary>
    /// Appends one entry per key of m_actionCount without clearing the target list.
    /// </summary>
    public void FillCSActionCount(List<CSCustomMapActionCount> actionInfos)
    {
        foreach (var action in m_actionCount)
        {
            CSCustomMapActionCount cainfo = new CSCustomMapActionCount();
            cainfo.actionID = (uint)action.Key;
            cainfo.actionCount = (uint)action.Value;
            actionInfos.Add(cainfo);
        }
    }

    /// <summary>
    /// Resets the decoration count and behavior counts, then counts the tiles whose prefab is
    /// known: decoration prefabs add to m_decorationTileCount, and all others add one under their
    /// Status. Action counts come from this controller's m_answers, not from the mapdata argument.
    /// </summary>
    public void CalculateCustomMapInfo(MapDataInfo mapdata)
    {
        m_decorationTileCount = 0;
        m_behaviorCount = new Dictionary<int, int>();
        var defSkin = DICT_SCENES.Para[SceneID].TILE_DEFAULT;
        foreach (TileData tile in mapdata.Tiles)
        {
            if (DICT_TILE_PREFAB.Para.ContainsKey(tile.PrefabID))
            {
                if (TilePrefabDataLoader.IsDecorationTile(tile.PrefabID))
                {
                    m_decorationTileCount++;
                }
                else
                {
                    var type = TilePrefabDataLoader.GetTileBehaviorType(tile.Status);
                    if (!m_behaviorCount.ContainsKey(tile.Status))
                    {
                        m_behaviorCount.Add(tile.Status, 0);
                    }
                    m_behaviorCount[tile.Status]++;
                    
                }
            }
        }
        m_actionCount.Clear();
        FillAnswerActionCount(m_answers, m_actionCount);


    }

    /// <summary>
    /// Sends the counts from the last CalculateCustomMapInfo together with the given star count and
    /// the current SceneID.
    /// </summary>
    public void OnReqCalculateCustomMapCompelexity(int star)
    {
        CSMsgReqBody csMsgReqBody = new CSMsgReqBody();
        int msgType = CSProtoExtension.Construct(csMsgReqBody, typeof(CSReqCalculateCustomMapCompelexity));
        FillCSActionCount(csMsgReqBody.CalculateCompelexity.actionCount);
        FillCSTileAndBehaviorCount(csMsgReqBody.CalculateCompelexity.behaviorCount);
        csMsgReqBody.CalculateCompelexity.starCount = (uint)star;
        csMsgReqBody.CalculateCompelexity.decorationTileCount = (uint)m_decorationTileCount;
        csMsgReqBody.CalculateCompelexity.sceneID = (uint)SceneID;
        GameSystem.NetSys.SendMsg(csMsgReqBody, msgType);
    }
}
