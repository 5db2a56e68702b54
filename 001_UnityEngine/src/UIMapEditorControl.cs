/*
 * Drives a tile-map editor scene. Loaded map data is turned into one GameObject per tile under a
 * tagged "Map" root, each with a prefab model and a "Status" child for placed items. Brush edits
 * (replace, erase, rotate, hp, start and end points) change both the tile data and its scene
 * objects. Before most edits AddStep stores a snapshot in m_stepControl, and undo/redo applies
 * only the differing tiles back. Saving converts the edit data back to MapDataInfo and writes it
 * through BattleMapController. The current level decides which tiles are visible and which can be
 * picked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TelmeDex;

/// <summary>
/// MonoBehaviour that owns the current MapEditorMapData and every tile object built from it; the UI
/// panels referenced below are wired in the inspector.
/// </summary>
public class UIMapEditorControl : MonoBehaviour
{
    /// <summary>
    /// Given to each Tile component as m_selectObjPath when the tile is built in CreateTile.
    /// </summary>
    public GameObject m_selectObj;
    /// <summary>
    /// Replaced wholesale by LoadMap; undo/redo edit its m_tileList in place rather than swapping
    /// it.
    /// </summary>
    public MapEditorMapData m_mapData;
    public UIMapEditorBrush m_UIMapEditorBrush;
    public MapEditorCameraController m_3DCamera;
    public UIMapEditorTileType m_UIMapEditorTileType;
    public UIMapEditorTileList m_UIMapEditorTileList;
    public UIMapEditorLevel m_UILevel;

    /// <summary>
    /// Zero-based; the level label shows it plus one.
    /// </summary>
    private int m_curLevel;
    public int CurLevel
    {
        get { return m_curLevel; }
        // Non-story maps may go at most one level above the highest level that holds a prefab, and
        // never past m_level - 1. Story maps are only kept at zero or above. Example: highest used
        // level 2, m_level 5, value 7 becomes 3, then Clamp(3, 0, 4) keeps 3. Setting it always
        // reapplies SelectLevel and refreshes the label.
        set
        {
            int clampedLevel = value;
            if (m_mapData.m_mapDesignerType != MapDesignerType.StoryMode)
            {
                // GetMaxLevel goes through LINQ Max, which throws when no tile has a prefab id
                // above zero.
                int maxLevel = GetMaxLevel();
                if (clampedLevel > maxLevel + 1)
                {
                    clampedLevel = maxLevel + 1;
                }

                clampedLevel = Mathf.Clamp(clampedLevel, 0, m_mapData.m_level - 1);
            }


            clampedLevel = Mathf.Clamp(clampedLevel, 0, int.MaxValue);
            m_curLevel = clampedLevel;
            SelectLevel(m_curLevel);

            m_UILevel.m_curLevel_Label.Text = (m_curLevel + 1).ToString();
            if (m_UILevel.m_uiObj.activeSelf)
            {
                m_UILevel.ShowAllLevels();
            }
        }
    }

    public DaldanexLabel m_mapName;
    [HideInInspector]
    public UnityEngine.GameObject m_tileRoot;
    [HideInInspector]
    public UnityEngine.GameObject m_nullObj;

    public DaldanexTitleTips m_tips;
    public UIMapEditorStepControl m_stepControl;

    /// <summary>
    /// Set only by the LoadMap overload that takes a MapDataInfo, and passed as the map ID when
    /// saving.
    /// </summary>
    private string m_mapID = string.Empty;
    public string MapID
    {
        get { return m_mapID; }
    }

    /// <summary>
    /// Model placed on the start tile; Awake replaces this default with the current pet's prefab
    /// when the pet table has it.
    /// </summary>
    private string m_birdPath = "Prefabs\\Pets\\p_bird2";


    /// <summary>
    /// Hooks the replay-click event to saving; OnDestroy detaches the same handler so the event
    /// manager does not keep calling a destroyed editor.
    /// </summary>
    private void Awake()
    {
        GameSystem.EventMgr.AddListener(EventTypeEnum.E_Event_Replay_Click.ToInt(), OnEventSaveMap);

        PETS_DATA petCfg;
        if (DICT_PETS.Para.TryGetValue(Singleton<GameSaver>.Instance.Recoder.CurrentPetID, out petCfg))
        {
            m_birdPath = petCfg.PREFAB;
        }
    }
    private void Start()
    {
    }

    private void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(EventTypeEnum.E_Event_Replay_Click.ToInt(), OnEventSaveMap);
    }

    private bool OnEventSaveMap(IEvent evt)
    {
        SaveMap();
        return false;
    }

    public void ShowTips(string tips)
    {
        m_tips.TipsText = tips;
        m_tips.Show();
    }


    /// <summary>
    /// Wraps the runtime map data in editor data, then records the map ID used by SaveMap.
    /// </summary>
    public void LoadMap(MapDataInfo mapData, string mapID)
    {
        MapEditorMapData editMapData = new MapEditorMapData(mapData);
        LoadMap(editMapData, false);
        m_mapID = mapID;
    }

    /// <summary>
    /// Tile building runs in a coroutine because it must wait for the tagged map root to exist.
    /// </summary>
    public void LoadMap(MapEditorMapData mapData, bool isResetMap)
    {
        m_mapData = mapData;
        StartCoroutine(CreateMap(isResetMap));
    }

    /// <summary>
    /// Steps: wait until the "Map" object exists, clear it, build every tile, set up the brush,
    /// signal the start, select level 0 and show the map name. Unless this is a reset, it then
    /// waits for a CameraSwitch, prefers its editor camera over the battle camera, and resets the
    /// camera position.
    /// </summary>
    private IEnumerator CreateMap(bool isResetMap)
    {
        // The lambda is checked once per frame and also stores the found root in m_tileRoot.
        yield return new WaitUntil(() =>
        {
            m_tileRoot = GameObject.FindGameObjectWithTag("Map");
            return m_tileRoot != null;
        });

        NGUITools.DestroyChildren(m_tileRoot.transform);

        foreach (var item in m_mapData.m_tileList)
        {
            CreateTile(item);
        }

        m_UIMapEditorBrush.Init();
        m_UIMapEditorTileType.m_prefabType = m_UIMapEditorBrush.PrefabType;

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventTypeEnum.E_Event_StartCreateMap));
        // Setting CurLevel instead of the field also runs SelectLevel, so colliders and hidden
        // empty tiles match level 0.
        CurLevel = 0;
        ChangeMapName(m_mapData.m_mapName);

        if (!isResetMap)
        {
            CameraSwitch cs = null;
            yield return new WaitUntil(() =>
             {
                 cs = FindObjectOfType<CameraSwitch>();
                 return cs != null;
             });

            if (cs.m_editorCamera != null)
            {
                cs.m_editorCamera.gameObject.SetActive(true);
                cs.m_battleCamera.gameObject.SetActive(false);
                m_3DCamera.SetCamera(cs.m_editorCamera);
            }
            else
            {
                m_3DCamera.SetCamera(cs.m_battleCamera);
            }
            m_3DCamera.ResetPosition();
        }
    }

    /// <summary>
    /// Returns the component already on the object if there is one, so a GameObject never gets a
    /// second component of that type from here.
    /// </summary>
    public static T AddComponent<T>(GameObject go) where T : Component
    {
        var onlyOne = go.GetComponent<T>();
        if (onlyOne == null)
        {
            return go.AddComponent<T>();
        }
        return onlyOne;
    }

    /// <summary>
    /// Lists the distinct levels that hold at least one prefab (id &gt; 0), sorted ascending; tiles
    /// on levels 2, 0, 0 and 1 give [0, 1, 2]. An empty list comes back when no tile has a prefab.
    /// </summary>
    public List<int> GetLevels()
    {
        List<int> levels = new List<int>();
        foreach (var item in m_mapData.m_tileList)
        {
            if (item.m_prefabId > 0)
            {
                if (!levels.Contains(item.m_level))
                {
                    levels.Add(item.m_level);
                }
            }
        }

        levels.Sort();
        return levels;
    }

    public int GetMaxLevel()
    {
        return GetLevels().Max();
    }

    /// <summary>
    /// Only tiles on the chosen level can be hit, because only their BoxCollider stays enabled.
    /// Lower tiles stay visible, and higher tiles are hidden only when they hold no prefab.
    /// </summary>
    private void SelectLevel(int level)
    {
        foreach (var item in m_mapData.m_tileList)
        {
            if (item.m_level < level)
            {
                item.m_rootObj.GetComponent<BoxCollider>().enabled = false;
            }
            else if (item.m_level == level)
            {
                item.m_rootObj.SetActive(true);
                item.m_rootObj.GetComponent<BoxCollider>().enabled = true;
            }
            else if (item.m_level > level)
            {
                item.m_rootObj.GetComponent<BoxCollider>().enabled = false;
                if (item.m_prefabId <= 0)
                {
                    item.m_rootObj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// One undo snapshot covers the whole level; each tile on it is reset through DeleteTile rather
    /// than removed from the list.
    /// </summary>
    public void DeleteLevel(int level)
    {
        AddStep();
        m_mapData.m_tileList.ForEach(x =>
        {
            if (x.m_level != level) return;
            DeleteTile(x);
        });
    }


    /// <summary>
    /// (Re)builds the scene objects for one tile. The root is named "row_col_level" and placed at
    /// (row, level * 0.5, -col), so row 3, col 2, level 1 gives "3_2_1" at (3, 0.5, -2). After that
    /// it loads the prefab and restores the status.
    /// </summary>
    private void CreateTile(MapEditorTileData data)
    {
        string tileName = string.Format("{0}_{1}_{2}", data.m_row, data.m_col, data.m_level);
        if (data.m_rootObj != null)
        {
            // Unity's Destroy is deferred until the end of the frame, so the existing status
            // parent can still be moved onto the new root below before the old root goes away.
            Destroy(data.m_rootObj);
        }
        GameObject TileRoot = new GameObject(tileName);
        data.m_rootObj = TileRoot;
        TileRoot.transform.parent = m_tileRoot.transform;
        TileRoot.transform.localPosition = new Vector3(data.m_row, data.m_level * 0.5f, -data.m_col);
        TileRoot.transform.localScale = Vector3.one;
        TileRoot.transform.localEulerAngles = Vector3.zero;
        var tile = AddComponent<Tile>(TileRoot);
        tile.m_selectObjPath = m_selectObj;
        tile.m_data = data;
        tile.m_control = this;
        var collider = TileRoot.AddComponent<BoxCollider>();
        collider.center = Vector3.zero;
        // Reads CurLevel, so only tiles on the shown level can be picked, the same rule
        // SelectLevel applies.
        collider.enabled = data.m_level == CurLevel;

        // Has to run after m_rootObj is assigned, since the prefab instance is parented to it.
        ChangeTilePrefab(data, data.m_prefabId);

        // The status parent is kept across rebuilds so placed items stay with the tile; it only
        // has to be made the first time.
        if (data.m_statusObjParent == null)
        {
            data.m_statusObjParent = new GameObject("Status");
            data.m_statusObjParent.transform.parent = TileRoot.transform;
            data.m_statusObjParent.transform.localScale = Vector3.one;
            data.m_statusObjParent.transform.localPosition = Vector3.zero;
        }
        else
        {
            data.m_statusObjParent.transform.parent = TileRoot.transform;
            data.m_statusObjParent.transform.localPosition = Vector3.zero;
        }

        // Runs last because it needs both the prefab id and the status parent set above.
        ChangeTileStatus(data, data.m_statusId);
    }

    /// <summary>
    /// Resets a tile rather than removing it. The prefab and status children go, the data is
    /// cleared, ground-level tiles (level 0) get the default decoration back, and the tile is
    /// rebuilt.
    /// </summary>
    public void DeleteTile(MapEditorTileData data)
    {
        if (data == null) return;
        Destroy(data.m_prefabObj);
        if (data.m_statusObjParent != null)
        {
            NGUITools.DestroyChildren(data.m_statusObjParent.transform);
        }

        data.Clear();
        if (data.m_level == 0)
        {
            data.m_prefabId = m_mapData.m_defaultDecorationID;
        }
        CreateTile(data);
    }

    /// <summary>
    /// Entry point for brush painting. Nothing is changed when any tile above the target has a
    /// non-zero prefab; otherwise the runtime type of the enum picks a base-tile or a status edit.
    /// Any other enum type returns null.
    /// </summary>
    public MapEditorTileData Replace(int row, int col, int level, Enum detailType, int prefabID)
    {
        MapEditorTileData data = m_mapData.GetTile(row, col, level);

        List<MapEditorTileData> upList = m_mapData.GetTileUpList(row, col, level);

        //如果上面有装饰 则不能放置道路等
        foreach (var item in upList)
        {
            if (item.m_prefabId != 0)
            {
                return data;
            }
        }

        // Checks the enum's runtime type, not its value, so one parameter can carry either kind of
        // brush choice.
        if (detailType.GetType() == typeof(TileType))
        {
            return ReplaceTile(row, col, level, prefabID);
        }
        else if (detailType.GetType() == typeof(TileBehaviorType))
        {
            return ReplacePart(row, col, level, prefabID);
        }
        return null;
    }

    /// <summary>
    /// On raised levels the eraser resets the whole tile. On level 0 it only swaps a prefab back to
    /// the default decoration, and an empty ground tile is left as it is.
    /// </summary>
    public MapEditorTileData Rubber(int row, int col, int level)
    {
        MapEditorTileData data = m_mapData.GetTile(row, col, level);

        if (data.m_level > 0)
        {
            AddStep();
            // While this flag is true, AddStep returns at once, so later edits add no snapshots.
            m_isAddStep = true;
            DeleteTile(data);
            return data;
        }

        if (data.m_prefabId > 0)
        {
            return ClearTile(row, col, level);
        }
        return data;
    }

    /// <summary>
    /// Puts a status item (statusID) on a tile. Zero means erase, and re-applying the same status
    /// is a no-op without an undo step. A decoration base is first swapped for the default road,
    /// and every tile below that has a prefab becomes the default decoration before the status is
    /// applied.
    /// </summary>
    private MapEditorTileData ReplacePart(int row, int col, int level, int statusID)
    {
        if (statusID == 0)
        {
            AddStep();
            return ClearPart(row, col, level);
        }

        MapEditorTileData data = m_mapData.GetTile(row, col, level);

        if (data == null)
        {
            Debugger.LogError("[dev]:({0},{1},{2})格子为null", row, col, level);
            return null;
        }

        if (data.m_statusId == statusID)
        {
            return data;
        }

        AddStep();

        if (MapEditorTools.CheckIsDecoration(data.m_prefabId))
        {
            ChangeTilePrefab(data, m_mapData.m_defaultRoadID);
        }

        List<MapEditorTileData> downList = m_mapData.GetTileDownList(data.m_row, data.m_col, data.m_level);
        foreach (MapEditorTileData item in downList)
        {
            if (item.m_prefabId > 0)
            {
                ChangeTilePrefab(item, m_mapData.m_defaultDecorationID);
            }
        }

        m_isAddStep = true;
        ChangeTileStatus(data, statusID);

        return data;
    }

    /// <summary>
    /// Removes only the tile's status objects and keeps its base prefab.
    /// </summary>
    private MapEditorTileData ClearPart(int row, int col, int level)
    {
        MapEditorTileData data = m_mapData.GetTile(row, col, level);
        if (data == null)
        {
            return null;
        }

        AddStep();

        data.DestroyStatus();
        return data;
    }

    /// <summary>
    /// Sets a tile's base prefab. A missing tile is created new, and the same prefab returns
    /// without a snapshot. Otherwise tiles below that hold a prefab are reset to the default
    /// decoration, the same rule ReplacePart uses.
    /// </summary>
    private MapEditorTileData ReplaceTile(int row, int col, int level, int prefabID)
    {

        MapEditorTileData data = m_mapData.GetTile(row, col, level);
        if (data == null)
        {
            //新建格子
            data = new MapEditorTileData(row, col, level, prefabID, 0, SpecialTile.None);
            CreateTile(data);
            return data;
        }

        // Returning before AddStep keeps repeated strokes over an unchanged tile from filling the
        // undo history.
        if (data.m_prefabId == prefabID)
        {
            return data;
        }

        AddStep();

        m_isAddStep = true;

        ChangeTilePrefab(data, prefabID);

        List<MapEditorTileData> downList = m_mapData.GetTileDownList(data.m_row, data.m_col, data.m_level);
        foreach (MapEditorTileData item in downList)
        {
            if (item.m_prefabId > 0)
            {
                ChangeTilePrefab(item, m_mapData.m_defaultDecorationID);
            }
        }

        return data;
    }

    /// <summary>
    /// Clearing means painting the default decoration id, so it takes the same path and undo rules
    /// as ReplaceTile.
    /// </summary>
    public MapEditorTileData ClearTile(int row, int col, int level)
    {
        return ReplaceTile(row, col, level, m_mapData.m_defaultDecorationID);
    }

    /// <summary>
    /// Destroys the old model, stores the new id and builds a new model under the tile root. An id
    /// missing from DICT_TILE_PREFAB gives a clone of m_nullObj (or an empty "null" object). A
    /// listed id whose prefab fails to load gives an empty "null" object.
    /// </summary>
    public void ChangeTilePrefab(MapEditorTileData data, int targetPrefabID)
    {
        if (data.m_prefabObj != null)
        {
            Destroy(data.m_prefabObj);
        }

        data.m_prefabId = targetPrefabID;
        GameObject go = null;

        TILE_PREFAB_DATA prefabData;
        if (!DICT_TILE_PREFAB.Para.TryGetValue(data.m_prefabId, out prefabData))
        {
            if (m_nullObj == null)
                go = new GameObject("null");
            else
                go = Instantiate(m_nullObj);
        }
        else
        {
            GameObject prefab = ResLoader.Load<GameObject>(prefabData.PREFAB_PATH);
            if (prefab == null)
            {
                go = new GameObject("null");
            }
            else
            {
                go = Instantiate(prefab);
            }
        }

        data.m_prefabObj = go;
        go.transform.parent = data.m_rootObj.transform;
        go.transform.localPosition = Vector3.zero;
        // Each direction step turns the model 90 degrees about Y; a direction value of 2 gives
        // 180.
        go.transform.localEulerAngles = new Vector3(0, (int)data.m_prefabDirection * 90, 0);
        go.transform.localScale = Vector3.one;

        go.SetActive(true);

        // The model's own colliders are switched off, leaving the root's BoxCollider as the tile's
        // collider.
        Collider[] colliders = go.GetComponentsInChildren<Collider>();
        foreach (var item in colliders)
        {
            item.enabled = false;
        }
        go.isStatic = false;

        // A tile with no prefab is visible only on the current level, matching what SelectLevel
        // does for higher empty tiles.
        if (data.m_prefabId <= 0)
        {
            data.m_rootObj.SetActive(data.m_level == CurLevel);
        }

        //如果是装饰物 则清除状态
        if (MapEditorTools.CheckIsDecoration(data.m_prefabId))
        {
            data.DestroyStatus();
        }

        // Gameplay behaviour on the model is removed; editor behaviours are added to the status
        // parent by ChangeTileStatus and SetPartHp.
        TileBehavior tb = go.GetComponent<TileBehavior>();
        if (tb != null)
        {
            Destroy(tb);
        }
        data.SetTileColor(Color.white);

    }
    /// <summary>
    /// Replaces a tile's status with statusID. The start and end points are kept unique by clearing
    /// the tile that held them before. A start point hands off to SetStartTile. Other statuses get
    /// a behaviour only when the base prefab is known and not a decoration.
    /// </summary>
    private void ChangeTileStatus(MapEditorTileData data, int statusID)
    {
        // The hp is read before DestroyStatus so the old value can carry into the clamps below.
        int tempHp = data.m_hp;

        data.DestroyStatus();
        data.m_statusId = statusID;

        if (data.m_statusId == MapEditorMapData.startPointID)
        {
            MapEditorTileData tempStartData = m_mapData.GetStartTile();
            if (tempStartData != null)
            {
                tempStartData.DestroyStatus();
            }
            data.m_specialTile = SpecialTile.StartPoint;
            data.m_statusId = MapEditorMapData.startPointID;
        }
        else if (data.m_statusId == MapEditorMapData.endPointID)
        {
            MapEditorTileData tempEndData = m_mapData.GetEndTile();
            if (tempEndData != null)
            {
                tempEndData.DestroyStatus();
            }
            data.m_specialTile = SpecialTile.EndPoint;
            data.m_statusId = MapEditorMapData.endPointID;
        }

        if (data.m_specialTile == SpecialTile.StartPoint)
        {
            //添加起点状态
            ResLoader.Load<GameObject>(m_birdPath);
            SetStartTile(data.m_row, data.m_col, data.m_level);
            return;
        }

        // Status id 0, an unknown prefab or a decoration base leaves the tile with no behaviour
        // and no rotation change.
        if (data.m_statusId > 0
            && DICT_TILE_PREFAB.Para.ContainsKey(data.m_prefabId)
            && !TilePrefabDataLoader.IsDecorationTile(data.m_prefabId))
        {
            TileBehavior tb = null;
            TileBehaviorType behaviorType = TilePrefabDataLoader.GetTileBehaviorType(data.m_statusId);

            if (behaviorType == TileBehaviorType.Monster
                || behaviorType == TileBehaviorType.Block
                || behaviorType == TileBehaviorType.Boss)
            {
                tb = data.m_statusObjParent.AddComponent<MonsterTileBehavior>();
            }
            else if (behaviorType == TileBehaviorType.Tools
                || behaviorType == TileBehaviorType.Coins)
            {
                tb = data.m_statusObjParent.AddComponent<ToolCollectTileBehavior>();
            }
            else if (behaviorType == TileBehaviorType.Condition)
            {
                tb = data.m_statusObjParent.AddComponent<SpecialTileBehavior>();
            }
            else if (behaviorType == TileBehaviorType.EndPoint)
            {
                tb = data.m_statusObjParent.AddComponent<TreasureBoxTileBehavior>();
            }
            else if (behaviorType == TileBehaviorType.SnowMan)
            {
                tb = data.m_statusObjParent.AddComponent<SnowManTileBehavior>();
            }
            else if (behaviorType == TileBehaviorType.NormalPath ||
                    behaviorType == TileBehaviorType.StartPoint)
            {
                tb = data.m_statusObjParent.AddComponent<TileBehavior>();
            }

            if (tb != null)
            {
                TileData td = data.MapEditorTileDataToTileData();
                if (td != null)
                {
                    // Hp by type: monsters are fixed at 1, blocks clamp to 1..2, bosses clamp to
                    // 1..5, and snowmen keep the earlier value. A block with earlier hp 0 gets 1,
                    // and one with 4 gets 2.
                    if (behaviorType == TileBehaviorType.Monster)
                    {
                        td.Hp = 1;
                        data.m_hp = 1;
                    }
                    else if (behaviorType == TileBehaviorType.Block)
                    {
                        td.Hp = Mathf.Clamp(tempHp, 1, 2);
                        data.m_hp = Mathf.Clamp(td.Hp, 1, 2);
                    }
                    else if (behaviorType == TileBehaviorType.Boss)
                    {
                        td.Hp = Mathf.Clamp(tempHp, 1, 5);
                        data.m_hp = Mathf.Clamp(td.Hp, 1, 5);
                    }
                    else if (behaviorType == TileBehaviorType.SnowMan)
                    {
                        td.Hp = tempHp;
                        data.m_hp = tempHp;
                    }

                    tb.Init(td);
                }
            }

            // The status follows the prefab's direction, except tools and coins, which always face
            // m_toolsDefaultDirection.
            data.m_stateDirection = data.m_prefabDirection;
            if (TilePrefabDataLoader.GetTileBehaviorType(data.m_statusId) == TileBehaviorType.Tools
                || TilePrefabDataLoader.GetTileBehaviorType(data.m_statusId) == TileBehaviorType.Coins)
            {
                data.m_stateDirection = MapEditorTileData.m_toolsDefaultDirection;
            }

            data.m_statusObjParent.transform.localEulerAngles = new Vector3(0, (int)data.m_stateDirection * 90, 0);
            data.m_statusObjParent.transform.localScale = Vector3.one;
            // Status colliders are switched off so picking hits the tile root, as in
            // ChangeTilePrefab.
            foreach (Collider coll in data.m_statusObjParent.GetComponentsInChildren<Collider>())
            {
                coll.enabled = false;
            }
        }

    }


    /// <summary>
    /// Records a step, then turns the prefab (only when a model exists) and the status parent to
    /// dir. Tools and coins keep their fixed direction.
    /// </summary>
    public MapEditorTileData TileRotate(int row, int col, int level, MapEditorTileDirection dir)
    {
        MapEditorTileData data = m_mapData.GetTile(row, col, level);
        AddStep();

        if (data.m_prefabObj != null)
        {
            data.m_prefabDirection = dir;
            data.m_prefabObj.transform.localEulerAngles = new Vector3(0, (int)data.m_prefabDirection * 90, 0);
        }

        data.m_stateDirection = dir;
        TileBehaviorType behaviorType = MapEditorTools.CheckPartType(data.m_statusId);
        if (behaviorType == TileBehaviorType.Tools
                || behaviorType == TileBehaviorType.Coins)
        {
            data.m_stateDirection = MapEditorTileData.m_toolsDefaultDirection;
        }

        if (data != null && data.m_statusObjParent != null)
        {
            data.m_statusObjParent.transform.localEulerAngles = new Vector3(0, (int)data.m_stateDirection * 90, 0);
        }

        return data;
    }

    /// <summary>
    /// True only when both tiles exist and share row, column and level; other fields are ignored.
    /// </summary>
    public bool CheckTilePositionEquals(MapEditorTileData data1, MapEditorTileData data2)
    {
        return (data1 != null && data2 != null && data1.m_row == data2.m_row && data1.m_col == data2.m_col && data1.m_level == data2.m_level);
    }

    /// <summary>
    /// Clears tiles whose paired status is no longer backed by its source on the map. With no
    /// 3000003 or 3000007 tile, every 5400001 tile is cleared. With no 3000013 tile, every 5400002
    /// tile is cleared. With no 3000014 tile, tiles with 5400003 to 5400005 are cleared. Each clear
    /// goes through ClearTile, which swaps the base prefab for the default decoration.
    /// </summary>
    public void FindBlocksAndReplace()
    {
        int blockCount1 = 0;
        int blockCount2 = 0;
        List<MapEditorTileData> blockDetails1 = new List<MapEditorTileData>();
        int snowManCount = 0;
        List<MapEditorTileData> blockDetails2 = new List<MapEditorTileData>();
        int bossCount = 0;
        List<MapEditorTileData> bossDetails = new List<MapEditorTileData>();

        foreach (var md in m_mapData.m_tileList)
        {
            switch (md.m_statusId)
            {
                case 3000003:
                    blockCount1++;
                    break;
                case 3000007:
                    blockCount2++;
                    break;
                case 5400001:
                    blockDetails1.Add(md);
                    break;
                case 3000013:
                    snowManCount++;
                    break;
                case 5400002:
                    blockDetails2.Add(md);
                    break;
                case 3000014:
                    bossCount++;
                    break;
                case 5400003:
                case 5400004:
                case 5400005:
                    bossDetails.Add(md);
                    break;
            }
        }

        if (blockCount1 <= 0 && blockCount2 <= 0)
        {
            foreach (var item in blockDetails1)
            {
                ClearTile(item.m_row, item.m_col, item.m_level);
            }
        }

        if (snowManCount <= 0)
        {
            foreach (var item in blockDetails2)
            {
                ClearTile(item.m_row, item.m_col, item.m_level);
            }
        }

        if (bossCount <= 0)
        {
            foreach (var item in bossDetails)
            {
                ClearTile(item.m_row, item.m_col, item.m_level);
            }
        }
    }

    /// <summary>
    /// Counts paired statuses across the map and returns false when any requirement is short. The
    /// 5400001 tiles must be at least the summed hp of 3000003 and 3000007 tiles; the 5400002 tiles
    /// must be at least the summed hp of 3000013 tiles. Example: two 3000003 tiles with hp 2 and 1
    /// and one 3000007 tile with hp 1 need four 5400001 tiles, so three fail.
    /// </summary>
    public bool CheckCanRunMap()
    {
        int longBlockCount = 0;
        int shortBlockCount = 0;
        int normalMonsterCount = 0;

        int snowmanHp = 0;
        int snowManCount = 0;
        int footHitBossCount = 0;
        int logHitBossCount = 0;
        int cloudBossCount = 0;

        int boss1DeatilCount = 0;
        int boss2DeatilCount = 0;
        int boss3DeatilCount = 0;

        foreach (var md in m_mapData.m_tileList)
        {
            switch (md.m_statusId)
            {
                case 3000003:
                    longBlockCount += md.m_hp;
                    break;
                case 3000007:
                    shortBlockCount += md.m_hp;
                    break;
                case 5400001:
                    normalMonsterCount++;
                    break;
                case 3000013:
                    snowmanHp += md.m_hp;
                    break;
                case 5400002:
                    snowManCount++;
                    break;
                case 3000014:
                    // For 3000014 tiles, m_hp is read as HitType bit flags. Each set flag adds one
                    // to its count, and each count may not exceed the count of its paired status:
                    // Foot with 5400004, Log with 5400003, Cloud with 5400005.
                    bool isFoot = (md.m_hp & (int)Bosspiggy3002Control.HitType.Foot) == 0;
                    bool isLog = (md.m_hp & (int)Bosspiggy3002Control.HitType.Log) == 0;
                    bool isCloud = (md.m_hp & (int)Bosspiggy3002Control.HitType.Cloud) == 0;

                    if (!isFoot)
                    {
                        footHitBossCount++;
                    }
                    if (!isLog)
                    {
                        logHitBossCount++;
                    }

                    if (isCloud == false)
                    {
                        cloudBossCount++;
                    }
                    break;
                case 5400003:
                    boss1DeatilCount++;
                    break;
                case 5400004:
                    boss2DeatilCount++;
                    break;
                case 5400005:
                    boss3DeatilCount++;
                    break;
            }
        }

        if (normalMonsterCount < longBlockCount + shortBlockCount ||
            snowManCount < snowmanHp ||
            footHitBossCount > boss2DeatilCount ||
            logHitBossCount > boss1DeatilCount ||
            cloudBossCount > boss3DeatilCount)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Moves the start point. The old start tile's status and child objects are cleared first. A
    /// missing target tile is created as default road carrying the start status. An existing tile
    /// gets the pet model at ten times scale under its status parent, turned by m_stateDirection,
    /// with its colliders off.
    /// </summary>
    public MapEditorTileData SetStartTile(int row, int col, int level)
    {
        MapEditorTileData oldData = m_mapData.GetStartTile();
        oldData.m_statusId = 0;
        oldData.m_specialTile = SpecialTile.None;
        NGUITools.DestroyChildren(oldData.m_statusObjParent.transform);

        MapEditorTileData data = m_mapData.GetTile(row, col, level);

        if (data == null)
        {
            data = new MapEditorTileData(row, col, level, m_mapData.m_defaultRoadID, MapEditorMapData.startPointID, SpecialTile.StartPoint);
            CreateTile(data);
            return data;
        }

        data.m_specialTile = SpecialTile.StartPoint;
        data.m_statusId = MapEditorMapData.startPointID;

        GameObject prefeb = ResLoader.Load<GameObject>(m_birdPath);
        if (prefeb != null)
        {
            GameObject go = Instantiate(prefeb);
            go.transform.parent = data.m_statusObjParent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = new Vector3(10, 10, 10);

            PlayerController player = go.GetComponent<PlayerController>();

            data.m_statusObjParent.transform.localEulerAngles = new Vector3(0, (int)data.m_stateDirection * 90, 0);

            // The origin uses the instance's world position, so it has to run after parenting and
            // positioning.
            player.SetOriginTransform(go.transform.position, Vector3.zero);

            go.isStatic = false;
            foreach (var coll in go.GetComponentsInChildren<Collider>())
            {
                coll.enabled = false;
            }
        }

        return data;
    }

    /// <summary>
    /// Moves the end point the same way, but the target is rebuilt through CreateTile so
    /// ChangeTileStatus attaches the end-point behaviour and model.
    /// </summary>
    public MapEditorTileData SetEndTile(int row, int col, int level)
    {
        MapEditorTileData oldData = m_mapData.GetEndTile();
        oldData.m_statusId = 0;
        oldData.m_specialTile = SpecialTile.None;
        NGUITools.DestroyChildren(oldData.m_statusObjParent.transform);

        MapEditorTileData data = m_mapData.GetTile(row, col, level);

        if (data == null)
        {
            data = new MapEditorTileData(row, col, level, m_mapData.m_defaultRoadID, MapEditorMapData.endPointID, SpecialTile.EndPoint);
            CreateTile(data);
            return data;
        }

        data.m_specialTile = SpecialTile.EndPoint;
        data.m_statusId = MapEditorMapData.endPointID;

        CreateTile(data);
        return data;
    }

    /// <summary>
    /// Blocks AddStep while true.
    /// </summary>
    public bool m_isAddStep;
    /// <summary>
    /// Snapshots the map into m_stepControl before the edit, so undo returns to the state before
    /// the change. Any edit also sets CanUpload to false on the saved custom map with the same file
    /// name.
    /// </summary>
    public void AddStep()
    {
        if (m_isAddStep)
        {
            return;
        }
        m_stepControl.AddStep(m_mapData);

        ObjMap map = Singleton<GameSaver>.Instance.Recoder.MapsManager.FindMyCustomMapWithFileName(m_mapData.m_fileName);
        if (map != null)
        {
            map.CanUpload = false;
        }
    }

    /// <summary>
    /// Undo: takes the previous snapshot (null means nothing to undo), applies only the tiles that
    /// differ, and tells the level UI to refresh.
    /// </summary>
    public void LastStep()
    {
        MapEditorMapData data = m_stepControl.LastStep();
        if (data == null) return;
        StepChangeMap(m_mapData, data);

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventTypeEnum.E_Event_UpdateAllLevel));
    }

    /// <summary>
    /// Redo: the same as LastStep, but moves forward in the step history.
    /// </summary>
    public void NextStep()
    {
        MapEditorMapData data = m_stepControl.NextStep();
        if (data == null) return;
        StepChangeMap(m_mapData, data);

        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventTypeEnum.E_Event_UpdateAllLevel));
    }

    /// <summary>
    /// Each differing tile from the snapshot replaces the live tile at the same position. The live
    /// tile is taken out of the list with its objects destroyed, and the copy is added and rebuilt.
    /// Afterwards CurLevel is pulled down when the restored map no longer reaches it.
    /// </summary>
    private void StepChangeMap(MapEditorMapData cur, MapEditorMapData data)
    {
        List<MapEditorTileData> dirTileList = CheckMapData(cur, data);

        if (dirTileList == null || dirTileList.Count <= 0) return;
        // Sorting with CompareLevel and then reversing sets the order in which tiles are rebuilt
        // by level.
        dirTileList.Sort((a, b) =>
        {
            return a.CompareLevel(b);
        });
        dirTileList.Reverse();
        foreach (var item in dirTileList)
        {
            MapEditorTileData cc = cur.GetTile(item.m_row, item.m_col, item.m_level);
            m_mapData.m_tileList.Remove(cc);
            cc.DestroyObj();

            m_mapData.m_tileList.Add(item);
            CreateTile(item);
        }

        int maxLevel = GetMaxLevel();
        if (CurLevel > maxLevel)
        {
            CurLevel = maxLevel;
        }
    }

    /// <summary>
    /// Walks md1's tiles and, for each position that md2 also has with any compared field
    /// different, collects a copy of md2's tile. Positions found in only one map are not reported,
    /// and a null map gives an empty list.
    /// </summary>
    public List<MapEditorTileData> CheckMapData(MapEditorMapData md1, MapEditorMapData md2)
    {
        List<MapEditorTileData> dirList = new List<MapEditorTileData>();

        if (md1 == null || md2 == null)
        {
            return dirList;
        }

        List<MapEditorTileData> list1 = md1.m_tileList;
        List<MapEditorTileData> list2 = md2.m_tileList;

        foreach (var item in list1)
        {
            var td = list2.Find(x => x.m_row == item.m_row && x.m_col == item.m_col && x.m_level == item.m_level);
            if (td != null && !CheckTileEquals(td, item))
            {
                // A copy is used so the live map never shares tile objects with a snapshot kept in
                // the step history.
                dirList.Add(DataTools.CopyData(td));
            }
        }

        return dirList;
    }

    /// <summary>
    /// Field-by-field equality covering position, prefab, both directions, status, special kind and
    /// hp; false if either tile is null.
    /// </summary>
    public bool CheckTileEquals(MapEditorTileData td1, MapEditorTileData td2)
    {
        return td1 != null && td2 != null &&
            td1.m_row == td2.m_row &&
            td1.m_col == td2.m_col &&
            td1.m_level == td2.m_level &&
            td1.m_prefabId == td2.m_prefabId &&
            td1.m_prefabDirection == td2.m_prefabDirection &&
            td1.m_statusId == td2.m_statusId &&
            td1.m_stateDirection == td2.m_stateDirection &&
            td1.m_specialTile == td2.m_specialTile &&
            td1.m_hp == td2.m_hp;
    }


    /// <summary>
    /// Adds hp and passes the result to SetPartHp. The top is 1 for monsters, 5 for bosses and 3
    /// for blocks, and the floor is 1. A block at hp 2 with +1 gives 3, and with +5 it still gives
    /// 3.
    /// </summary>
    public MapEditorTileData AddPartHp(int row, int col, int level, int hp)
    {
        var data = m_mapData.GetTile(row, col, level);
        TileBehaviorType behavior = TilePrefabDataLoader.GetTileBehaviorType(data.m_statusId);

        int maxHp = 0;
        if (behavior == TileBehaviorType.Monster)
        {
            maxHp = 1;
        }
        else if (behavior == TileBehaviorType.Boss)
        {
            maxHp = 5;
        }
        else if (behavior == TileBehaviorType.Block)
        {
            maxHp = 3;
        }

        int finallyHp = Mathf.Clamp(data.m_hp + hp, 1, maxHp);
        SetPartHp(row, col, level, finallyHp);
        return data;
    }

    /// <summary>
    /// Rebuilds the tile's status behaviour with the new hp, floored at 0. A snapshot is taken only
    /// when the hp actually changes. The old status children, a MonsterTileBehavior and its hp grid
    /// are removed, and then the behaviour for the status type is added again and initialised with
    /// the new hp.
    /// </summary>
    public MapEditorTileData SetPartHp(int row, int col, int level, int hp)
    {
        var data = m_mapData.GetTile(row, col, level);
        if (data == null)
        {
            return data;
        }
        int maxHp = data.m_hp;
        int curHp = Mathf.Clamp(hp, 0, int.MaxValue);

        if (maxHp != curHp)
        {
            AddStep();
        }

        MonsterTileBehavior mtb = data.m_statusObjParent.GetComponent<MonsterTileBehavior>();

        NGUITools.DestroyChildren(data.m_statusObjParent.transform);

        if (mtb != null)
        {
            if (mtb.m_hp != null)
            {
                var grid = mtb.m_hp.m_gridParent;
                if (grid != null)
                {
                    Destroy(grid.gameObject);
                }
            }
            // Removing the old MonsterTileBehavior here avoids a second one on the status parent
            // when a monster, block or boss behaviour is added below.
            Destroy(mtb);
        }

        TileBehavior tb = null;
        TileBehaviorType behaviorType = TilePrefabDataLoader.GetTileBehaviorType(data.m_statusId);
        if (behaviorType == TileBehaviorType.Monster
            || behaviorType == TileBehaviorType.Block
            || behaviorType == TileBehaviorType.Boss)
        {
            tb = data.m_statusObjParent.AddComponent<MonsterTileBehavior>();
        }
        else if (behaviorType == TileBehaviorType.Tools
            || behaviorType == TileBehaviorType.Coins)
        {
            tb = data.m_statusObjParent.AddComponent<ToolCollectTileBehavior>();
        }
        else if (behaviorType == TileBehaviorType.Condition)
        {
            tb = data.m_statusObjParent.AddComponent<SpecialTileBehavior>();
        }
        else if (behaviorType == TileBehaviorType.EndPoint)
        {
            tb = data.m_statusObjParent.AddComponent<TreasureBoxTileBehavior>();
        }
        else if (behaviorType == TileBehaviorType.SnowMan)
        {
            tb = data.m_statusObjParent.AddComponent<SnowManTileBehavior>();
        }
        else if (behaviorType == TileBehaviorType.NormalPath ||
                behaviorType == TileBehaviorType.StartPoint)
        {
            tb = data.m_statusObjParent.AddComponent<TileBehavior>();
        }
        TileData td = data.MapEditorTileDataToTileData();
        if (tb != null && td != null)
        {
            td.Hp = curHp;

            tb.m_tileData = td;
            tb.Init(td);
        }

        data.m_hp = curHp;
        return data;
    }

    /// <summary>
    /// Records a step and stores the jump direction on the tile data only; no scene object is
    /// changed here.
    /// </summary>
    public MapEditorTileData SetSnowManJumpDirection(int row, int col, int level, MapEditorTileDirection dir)
    {
        var data = m_mapData.GetTile(row, col, level);
        if (data == null)
        {
            return data;
        }

        AddStep();

        data.m_snowManJumpDirection = dir;

        return data;
    }

    /// <summary>
    /// True only when NGUI reports the pointer over UI and the selected object is not named like
    /// the main camera; such a selection counts as a scene click.
    /// </summary>
    public bool CheckClickUI()
    {
        if (UICamera.isOverUI == false)
        {
            return false;
        }
        if (UICamera.selectedObject != null && UICamera.selectedObject.name == UICamera.mainCamera.name)
        {
            return false;
        }

        return UICamera.isOverUI;
    }

    public void ChangeMapName(string mapName)
    {
        m_mapName.Text = mapName;
    }

    public GameObject CameraRay()
    {
        return m_3DCamera.Ray();
    }

    /// <summary>
    /// Not used within this class.
    /// </summary>
    public delegate void OnSaveMapCallBack(bool result);
    /// <summary>
    /// Converts the edit data to MapDataInfo and calls MapEditorTools.CaptrueWithCamera with its
    /// file name. Story maps are saved as a story level and others as a map data file. A message
    /// event reports the result, and success also fires the save callback event. Returns true in
    /// every case, even with no map loaded.
    /// </summary>
    public bool SaveMap()
    {
        if (m_mapData != null)
        {
            MapDataInfo data = m_mapData.MapEditorMapDataToMapData();
            MapEditorTools.CaptrueWithCamera(data.FileName);

            BattleMapController bc = new BattleMapController();
            bc.SetMapData(data);
            bc.MapID = m_mapID;
            Debugger.Log(bc.MapData.ToString());

            bool isSoryMode = data.MapDesignerType == MapDesignerType.StoryMode;
            bool boolResult = false;

            if (isSoryMode)
            {
                boolResult = bc.SaveStoryLevel();
            }
            else
            {
                boolResult = bc.SaveMapDataFile(true);
            }

            if (boolResult)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventTypeEnum.E_Event_ShowSingleMessage.ToInt(), "保存成功"));
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventTypeEnum.E_Event_SaveMapCallBack));
            }
            else
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent(EventTypeEnum.E_Event_ShowSingleMessage.ToInt(), "保存失败"));
            }
        }
        return true;
    }

    /// <summary>
    /// Projects a point half a unit above the tile root through the main camera and back out
    /// through NGUI's current camera, giving a UI-space position over the tile. A missing tile or
    /// root gives Vector3.zero.
    /// </summary>
    public Vector3 GetTileDataUIPosition(int row, int col, int level)
    {
        MapEditorTileData data = m_mapData.GetTile(row, col, level);
        if (data == null || data.m_rootObj == null)
        {
            return Vector3.zero;
        }

        Vector3 worldPos = data.m_rootObj.transform.position;
        worldPos.y += 0.5f;
        worldPos = Camera.main.WorldToScreenPoint(worldPos);
        //坐标统一
        worldPos.z = 0;
        worldPos = UICamera.currentCamera.ScreenToWorldPoint(worldPos);

        return worldPos;
    }

}
