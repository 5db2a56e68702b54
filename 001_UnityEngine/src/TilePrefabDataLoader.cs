/*
 * Static lookups over the tile prefab and tile behavior tables. The start and end behavior IDs are
 * cached. Table rows are grouped by their TYPE into lists on first access. The class also decides
 * whether a tile is decoration and whether it can be stepped onto. The caches are built lazily
 * from DICT_TILE_PREFAB and DICT_TILE_BEHAVIOR_PREFAB and are not rebuilt afterwards, so later
 * changes to those tables are not seen through them.
 */
using UnityEngine;
using System.Collections.Generic;

public class TilePrefabDataLoader
{
    private static Dictionary<TileType, List<TILE_PREFAB_DATA>> m_tilePrefabTypeDict;
    private static Dictionary<TileBehaviorType, List<TILE_BEHAVIOR_PREFAB_DATA>> m_tileBehaviorTypeDict;
    /// <summary>
    /// Zero means the ID has not been found yet; if no row has the wanted type the field stays 0
    /// and every read scans the table again.
    /// </summary>
    private static int m_startPointBehaviorID = 0;
    private static int m_endPointBehaviorID = 0;

    public static int StartPointBehaviorID
    {
        get
        {
            if (m_startPointBehaviorID == 0)
            {
                // The first matching row in the dictionary's enumeration order wins when several
                // rows share the StartPoint type.
                foreach (TILE_BEHAVIOR_PREFAB_DATA data in DICT_TILE_BEHAVIOR_PREFAB.Para.Values)
                {
                    if (data.TYPE == (int)TileBehaviorType.StartPoint)
                    {
                        m_startPointBehaviorID = data.ID;
                        break;
                    }
                }
            }

            return m_startPointBehaviorID;
        }
    }

    public static int EndPointBehaviorID
    {
        get
        {
            if (m_endPointBehaviorID == 0)
            {
                foreach (TILE_BEHAVIOR_PREFAB_DATA data in DICT_TILE_BEHAVIOR_PREFAB.Para.Values)
                {
                    if (data.TYPE == (int)TileBehaviorType.EndPoint)
                    {
                        m_endPointBehaviorID = data.ID;
                        break;
                    }
                }
            }

            return m_endPointBehaviorID;
        }
    }

    public static Dictionary<TileType, List<TILE_PREFAB_DATA>> TilePrefabTypeDict
    {
        get
        {
            if (m_tilePrefabTypeDict == null)
            {
                // Rows are bucketed by TYPE: the first row of a type creates its list and later
                // rows append, so each list keeps table enumeration order.
                m_tilePrefabTypeDict = new Dictionary<TileType, List<TILE_PREFAB_DATA>>();

                List<TILE_PREFAB_DATA> prefabData;
                foreach (TILE_PREFAB_DATA data in DICT_TILE_PREFAB.Para.Values)
                {
                    if (!m_tilePrefabTypeDict.TryGetValue((TileType)data.TYPE, out prefabData))
                    {
                        prefabData = new List<TILE_PREFAB_DATA>();
                        m_tilePrefabTypeDict.Add((TileType)data.TYPE, prefabData);
                    }

                    prefabData.Add(data);
                }
            }

            return m_tilePrefabTypeDict;
        }
    }

    public static Dictionary<TileBehaviorType, List<TILE_BEHAVIOR_PREFAB_DATA>> TileBehaviorTypeDict
    {
        get
        {
            if (m_tileBehaviorTypeDict == null)
            {
                m_tileBehaviorTypeDict = new Dictionary<TileBehaviorType, List<TILE_BEHAVIOR_PREFAB_DATA>>();

                List<TILE_BEHAVIOR_PREFAB_DATA> prefabData;
                // Same grouping as TilePrefabTypeDict, but keyed by TileBehaviorType.
                foreach (TILE_BEHAVIOR_PREFAB_DATA data in DICT_TILE_BEHAVIOR_PREFAB.Para.Values)
                {
                    if (!m_tileBehaviorTypeDict.TryGetValue((TileBehaviorType)data.TYPE, out prefabData))
                    {
                        prefabData = new List<TILE_BEHAVIOR_PREFAB_DATA>();
                        m_tileBehaviorTypeDict.Add((TileBehaviorType)data.TYPE, prefabData);
                    }

                    prefabData.Add(data);
                }
            }

            return m_tileBehaviorTypeDict;
        }
    }

    public static int NormalPathBehaviorID
    {
        get
        {
            // Returns 0; GetTileBehaviorType reads 0 as NormalPath unless the behavior table has a
            // row with ID 0.
            return 0;
        }
    }

    public static string TilePrefab(int tilePrefabID)
    {
        // Indexes the table directly, so an unknown prefab ID throws KeyNotFoundException.
        return DICT_TILE_PREFAB.Para[tilePrefabID].PREFAB_PATH;
    }

    public static TileBehaviorType GetTileBehaviorType(int tileBehaviorID)
    {
        // Unknown behavior IDs fall back to NormalPath, so a tile whose Status matches no row
        // counts as plain path.
        TileBehaviorType type = TileBehaviorType.NormalPath;
        TILE_BEHAVIOR_PREFAB_DATA data;
        if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(tileBehaviorID, out data))
        {
            type = (TileBehaviorType)data.TYPE;
        }
        return type;
    }

    public static bool IsDecorationTile(int tilePrefabID)
    {
        TILE_PREFAB_DATA data;
        if (DICT_TILE_PREFAB.Para.TryGetValue(tilePrefabID, out data))
        {
            if (data.TYPE == (int)TileType.Decoration)
                return true;
        }
        return false;
    }

    public static bool IsTargetTileCanReach(TileData targetTile)
    {
        // A tile whose prefab ID is not in the prefab table counts as unreachable.
        if(!DICT_TILE_PREFAB.Para.ContainsKey(targetTile.PrefabID))
        {
            return false;
        }
        // Decoration tiles are never reachable. Otherwise the tile's Status is read as a behavior
        // ID and the four blocking types reject it. For example, a Status whose row is Monster
        // returns false, while a Status with no row counts as NormalPath and returns true.
        if (!IsDecorationTile(targetTile.PrefabID))
        {
            TileBehaviorType type = TilePrefabDataLoader.GetTileBehaviorType(targetTile.Status);
            if (type != TileBehaviorType.Monster && 
                type != TileBehaviorType.Block &&
                type != TileBehaviorType.SnowMan &&
                type != TileBehaviorType.Boss)
            {
                return true;
            }
        }
        return false;
    }
}
