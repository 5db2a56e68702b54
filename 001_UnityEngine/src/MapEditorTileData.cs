/*
 * Describes one editor grid cell: its coordinates, the prefab and status IDs with their facing
 * directions, hit points, a snow man jump direction and a special-tile flag, plus the scene
 * objects that display it. It converts to and from TileData, turning directions into 90-degree Y
 * rotations and flipping jump directions both ways. Clear and DestroyStatus reset the data, while
 * DestroyObj and DestroyStatus tear down displayed objects. SetTileColor tints the prefab's
 * renderer according to the part type of the status ID.
 */
using System;
using UnityEngine;
/// <summary>
/// tile数据类
/// </summary>
[Serializable]
public class MapEditorTileData
{
    /// <summary>
    /// Direction given to both prefab and status by the short constructor and by Clear.
    /// </summary>
    public static MapEditorTileDirection m_defaultDirection = MapEditorTileDirection.Down;
    public static MapEditorTileDirection m_toolsDefaultDirection = MapEditorTileDirection.Left;
    public int m_row;                                           //位置
    public int m_col;                                           //位置
    public int m_level;                                         //位置

    public int m_prefabId;                                      //本体ID
    public MapEditorTileDirection m_prefabDirection;            //方向

    public int m_statusId;                                      //状态ID
    public MapEditorTileDirection m_stateDirection;             //方向

    public SpecialTile m_specialTile;                           //特殊地块

    public MapEditorTileDirection m_snowManJumpDirection;       //雪人跳跃方向
    public int m_hp;                                            //血量
    public GameObject m_rootObj;                                //本体GameObject
    public GameObject m_prefabObj;                              //本体GameObject
    public GameObject m_statusObjParent;                        //状态GameObject父层

    /// <summary>
    /// Color remembered on the first SetTileColor call that finds a prefab; m_init keeps that
    /// capture from running twice.
    /// </summary>
    Color m_originColor;
    bool m_init;

    public MapEditorTileData()
    {
    }

    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="row"></param>
    /// <param name="col"></param>
    /// <param name="level"></param>
    /// <param name="prefabID"></param>
    /// <param name="statusID"></param>
    public MapEditorTileData(int row, int col, int level, int prefabID, int statusID, SpecialTile tile)
        : this(row, col, level, prefabID, m_defaultDirection, statusID, m_defaultDirection, tile)
    {
    }

    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="prefabID"></param>
    /// <param name="statusID"></param>
    public MapEditorTileData(int row, int col, int level, int prefabID, MapEditorTileDirection prefabDirection, int statusID, MapEditorTileDirection statusDirection, SpecialTile tile)
    {
        m_row = row;
        m_col = col;
        m_level = level;

        m_prefabId = prefabID;
        m_prefabDirection = prefabDirection;

        m_statusId = statusID;
        m_stateDirection = statusDirection;
        m_specialTile = tile;
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="tileData"></param>
    public MapEditorTileData(TileData tileData)
    {
        m_row = tileData.Row;
        m_col = tileData.Column;
        m_level = tileData.Level;

        m_prefabId = tileData.PrefabID;
        // Rotation in degrees becomes a direction index by dividing by 90 and truncating, so 270
        // gives 3 and 135 gives 1.
        m_prefabDirection = (MapEditorTileDirection)(int)(tileData.Rotation_Y / 90f);

        m_statusId = tileData.Status;
        // The status facing is not read separately; it copies the prefab direction.
        m_stateDirection = m_prefabDirection;
        m_hp = tileData.Hp;
        m_specialTile = SpecialTile.None;
        // Converts the stored jump direction through the flipping overload below, so Up in
        // TileData becomes Down here.
        m_snowManJumpDirection = SnowManJump(tileData.TileDirection);
    }

    //清空当前Tile数据
    public void Clear()
    {
        // Resets content only; coordinates, scene objects and the jump direction are left
        // untouched.
        m_prefabId = 0;
        m_prefabDirection = m_defaultDirection;
        m_statusId = 0;
        m_stateDirection = m_defaultDirection;
        m_specialTile = SpecialTile.None;
        m_hp = 0;
    }

    /// <summary>
    /// 删除地块
    /// </summary>
    public void DestroyObj()
    {
        // Destroys the root and prefab objects but only empties the status parent. The references
        // themselves stay assigned.
        if (m_rootObj != null)
        {
            UnityEngine.Object.Destroy(m_rootObj);
        }
        if (m_prefabObj != null)
        {
            UnityEngine.Object.Destroy(m_prefabObj);
        }
        if (m_statusObjParent != null)
        {
            NGUITools.DestroyChildren(m_statusObjParent.transform);
        }
    }

    /// <summary>
    /// 删除状态
    /// </summary>
    public void DestroyStatus()
    {
        // Builds the status parent under m_rootObj on first use, so m_rootObj must already exist
        // at this point.
        if (m_statusObjParent == null)
        {
            m_statusObjParent = new GameObject("Status");
            m_statusObjParent.transform.parent = m_rootObj.transform;
            m_statusObjParent.transform.localScale = Vector3.one;
            m_statusObjParent.transform.localPosition = Vector3.zero;
        }
        NGUITools.DestroyChildren(m_statusObjParent.transform);
        // A monster's health display grid and any TileBehavior on the parent are removed as well.
        // Then hp, status and the special flag are reset, so the tile holds no status.
        MonsterTileBehavior mbehaviour = m_statusObjParent.GetComponent<MonsterTileBehavior>();
        if (mbehaviour != null)
        {
            UIGrid grid = mbehaviour.m_hp.m_gridParent;
            if (grid != null)
            {
                UnityEngine.Object.Destroy(grid.gameObject);
            }
        }
        TileBehavior behavior = m_statusObjParent.GetComponent<TileBehavior>();
        if (behavior != null)
        {
            UnityEngine.Object.Destroy(behavior);
        }
        m_hp = 0;
        m_statusId = 0;
        m_specialTile = SpecialTile.None;
    }

    /// <summary>
    /// 设置地块颜色
    /// </summary>
    public void SetTileColor()
    {
        if (m_prefabObj == null)
        {
            return;
        }
        if (!m_init)
        {
            // Set before the renderer check, so a prefab with no renderer is not inspected again
            // on later calls.
            m_init = true;

            Renderer render = m_prefabObj.GetComponentInChildren<Renderer>();    
            if(render == null)
            {
                return;
            }

            Material material = render.material;
            if (material.HasProperty("_Color"))
            {
                m_originColor = material.color;
                m_originColor = Color.white;
            }
        }
        // Monster, Block and Boss parts get the remembered color; every other type, including
        // unlisted ones, gets white.
        TileBehaviorType type = MapEditorTools.CheckPartType(m_statusId);
        switch (type)
        {
            case TileBehaviorType.NormalPath:
                SetTileColor(Color.white);
                break;
            case TileBehaviorType.Monster:
                SetTileColor(m_originColor);
                break;
            case TileBehaviorType.Block:
                SetTileColor(m_originColor);
                break;
            case TileBehaviorType.Coins:
                SetTileColor(Color.white);
                break;
            case TileBehaviorType.Condition:
                SetTileColor(Color.white);
                break;
            case TileBehaviorType.SnowMan:
                SetTileColor(Color.white);
                break;
            case TileBehaviorType.EndPoint:
                SetTileColor(Color.white);
                break;
            case TileBehaviorType.Tools:
                SetTileColor(Color.white);
                break;
            case TileBehaviorType.Boss:
                SetTileColor(m_originColor);
                break;
            case TileBehaviorType.StartPoint:
                SetTileColor(Color.white);
                break;
            default:
                SetTileColor(Color.white);
                break;
        }
    }

    /// <summary>
    /// 设置地块颜色
    /// </summary>
    /// <param name="color"></param>
    public void SetTileColor(Color color)
    {
        if (m_prefabObj == null)
        {
            return;
        }
        Renderer render = m_prefabObj.GetComponentInChildren<Renderer>();
        if (render == null)
        {
            return;
        }
        // Renderer.material gives this renderer its own material instance, so the tint changes
        // only this tile.
        Material material = render.material;
        if (material == null)
        {
            return;
        }
        // Materials without a _Color property are left as they are.
        if (material.HasProperty("_Color"))
        {
            material.color = color;
        }
    }

    /// <summary>
    /// 将编辑器数据转化为tile数据
    /// </summary>
    /// <returns></returns>
    public TileData MapEditorTileDataToTileData()
    {
        // Rotation_Y is the prefab direction's enum value times 90, the inverse of the division in
        // the TileData constructor. The jump direction is flipped back by the other SnowManJump
        // overload.
        TileData data = new TileData(this.m_row, this.m_col, this.m_level, this.m_prefabId)
        {
            Status = this.m_statusId,
            Rotation_Y = (int)this.m_prefabDirection * 90,
            Hp = this.m_hp
        };
        data.TileDirection = SnowManJump(this.m_snowManJumpDirection);
        return data;
    }

    public int CompareLevel(MapEditorTileData other)
    {
        // Orders tiles by level, ascending, in the shape List.Sort accepts as a comparison.
        if (m_level < other.m_level)
        {
            return -1;
        }
        else if (m_level == other.m_level)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// 编辑器SnowMan方向转化
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    public TileDirection SnowManJump(MapEditorTileDirection dir)
    {
        // Maps each editor direction to its opposite: Up to Down, Left to Right, and back. Any
        // other value yields Down.
        TileDirection tempDir = TileDirection.Down;
        switch (dir)
        {
            case MapEditorTileDirection.Up:
                tempDir = TileDirection.Down;
                break;
            case MapEditorTileDirection.Down:
                tempDir = TileDirection.Up;
                break;
            case MapEditorTileDirection.Left:
                tempDir = TileDirection.Right;
                break;
            case MapEditorTileDirection.Right:
                tempDir = TileDirection.Left;
                break;
            default:
                break;
        }
        return tempDir;
    }

    /// <summary>
    /// 转化为编辑器SnowMan方向
    /// </summary>
    /// <param name="dir"></param>
    /// <returns></returns>
    public MapEditorTileDirection SnowManJump(TileDirection dir)
    {
        // Inverse of the overload above, so the four main directions survive a round trip
        // unchanged. An unlisted value yields Left.
        MapEditorTileDirection tempDir = MapEditorTileDirection.Left;
        switch (dir)
        {
            case TileDirection.Up:
                tempDir = MapEditorTileDirection.Down;
                break;
            case TileDirection.Down:
                tempDir = MapEditorTileDirection.Up;
                break;
            case TileDirection.Left:
                tempDir = MapEditorTileDirection.Right;
                break;
            case TileDirection.Right:
                tempDir = MapEditorTileDirection.Left;
                break;
            default:
                break;
        }
        return tempDir;
    }
}
