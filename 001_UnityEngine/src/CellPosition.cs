/*
 * Grid cell coordinate with a derived ring area id and map-local position. Every constructor goes
 * through SetPos, so areaId and m_localPosition match x and z after construction; setting x or z
 * directly does not update them.
 */
using UnityEngine;
using csproto;
using GAME;

/// <summary>
/// 一个地块的位置数据
/// </summary>
public class CellPosition
{
    public int x;
    public int z;
    /// <summary>
    /// 位置 areaId
    /// </summary>
    public int areaId;

    // 通过x，z得到的局部位置
    public Vector3 m_localPosition;
    public CellPosition():
        this(0,0)
    {

    }
    public CellPosition(int x, int z)
    {
        SetPos(x, z);
    }
    public CellPosition(csproto.CSGamePos pos):
        this(pos.x,pos.z)
    {
    }

    /// <summary>
    /// A* grid coordinates are shifted by AStarGrid.offset; subtracting it maps them back to cell
    /// coordinates.
    /// </summary>
    public CellPosition(AStarGrid grid) :
        this(grid.x - AStarGrid.offset, grid.z - AStarGrid.offset)
    { }

    public CellPosition(ObjBuildingPosition pos):
        this(pos.m_x, pos.m_z)
    {

    }
    public override string ToString()
    {
        return string.Format("({0},{1}),{2}", x, z, areaId);
    }
    public static CellPosition operator +(CellPosition pos1, CellPosition pos2)
    {
        // The sum goes through the constructor, so its area and local position are recomputed.
        return new CellPosition(pos1.x + pos2.x, pos1.z + pos2.z);
    }
    //得到一个位置的区块ID
    public static int GetArea(int x, int z)
    {
        // Areas are square rings around the centre: (0,0)→1, (2,0)→2, (-2,0)→3, (2,-2)→3, (3,3)→4,
        // (-3,1)→5, (4,-4)→6, (5,0)→7, and anything farther out falls back to 1.
        if (x >= -1 && x <= 1 && z >= -1 && z <= 1)
        {
            return 1;
        }
        else if ((z == 2 && x >= -1 && x <= 2)
            || (x == 2 && z >= -1 && z <= 2))
        {
            return 2;
        }
        else if ((z == -2 && x >= -2 && x <= 2)
        || (x == -2 && z >= -2 && z <= 2))
        {
            return 3;
        }
        else if ((z == 3 && x >= -2 && x <= 3)
       || (x == 3 && z >= -2 && z <= 3))
        {
            return 4;
        }
        else if ((z == -3 && x >= -3 && x <= 3)
        || (x == -3 && z >= -3 && z <= 3))
        {
            return 5;
        }
        else if ((x == 4 || x == -4) && (z >= -4 && z <= 4)
               || (z == 4 || z == -4) && (x >= -4 && x <= 4))
        {
            return 6;
        }
        else if ((x == 5 || x == -5) && (z >= -5 && z <= 5)
              || (z == 5 || z == -5) && (x >= -5 && x <= 5))
        {
            return 7;
        }
        else
        {
            return 1;
        }
    }
    public void SetPos(int x, int z)
    {
        this.x = x;
        this.z = z;
        areaId = GetArea(x, z);

        //坐标平移  根据中心等配比  中心在偏向大的那一边
        m_localPosition = new Vector3(
            x * MapData.m_cellWidth + 4f,
            0,
            z * MapData.m_cellWidth + 4f);
    }
}
