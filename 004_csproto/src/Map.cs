/*
 * Builds and queries a minesweeper grid of Element cells. CreateMap fills m_elements row by row,
 * then CreateMines picks random distinct cells. Each new mine raises the MineCount of its up to
 * eight neighbours, which are found through FindNearElements and FindElement.
 * UpdateSuccessCondition sets isWin once every non-mine cell is Visited.
 */
using System.Collections.Generic;

public class Map
{
    public int Map_Row;
    public int Map_Column;
    /// <summary>
    /// Filled row-major, so the index is row * Map_Column + column, though lookups search by Row
    /// and Column instead.
    /// </summary>
    public List<Element> m_elements;

    public bool isWin;

    public void CreateMap(int row , int column , int mineCount)
    {
        this.isWin = false;
        Map_Row = row;
        Map_Column = column;
        m_elements = new List<Element>();
        for(int i = 0; i < Map_Row; i++)
        {
            for(int j = 0; j < Map_Column; j++)
            {
                m_elements.Add(new Element(i, j));
            }
        }
        // Mines are placed only after every cell exists, because CreateMines finds its targets
        // through FindElement.
        CreateMines(mineCount);
    }
    /// <summary>
    /// 随机创建地雷
    /// </summary>
    private void CreateMines(int mineCount)
    {
        System.Random random = new System.Random();
        for (int i = 0; i < mineCount; i++)
        {
            int row = random.Next(0, Map_Row);
            int column = random.Next(0, Map_Column);
            Element ele = FindElement(row, column);
            if (ele != null && !ele.isMine)
            {
                ele.SetMine();
                UpdateNearMineCount (ele);
            }
            else
            {
                // Picking an existing mine repeats this iteration, so exactly mineCount distinct
                // mines are placed; mineCount must not exceed row * column, or the loop keeps
                // running.
                i--;
            }
        }
    }
    /// <summary>
    /// 放置了一个地雷以后更新周围的地雷数
    /// </summary>
    public void UpdateNearMineCount(Element mineEle)
    {
        List<Element> nearEles = FindNearElements(mineEle);
        foreach (var item in nearEles)
        {
            item.AddNearMineCount();
        }
    }
    /// <summary>
    /// 根据给定的Element , 搜索附近的8个Element
    /// </summary>
    public List<Element> FindNearElements(Element ele)
    {
        List<Element> nearEles = new List<Element>();
        if (ele == null)
        {
            return nearEles;
        }
        // Scan the 3x3 block around the cell and skip its centre; FindElement returns null off the
        // grid, so a corner such as (0,0) yields 3 neighbours and an interior cell yields 8.
        for (int i = ele.Row - 1; i <= ele.Row + 1; i++)
        {
            for (int j = ele.Column - 1; j <= ele.Column + 1; j++)
            {
                if (i == ele.Row && j == ele.Column)
                {
                    continue;
                }
                Element near = FindElement(i, j);
                if (near != null)
                {
                    nearEles.Add(near);
                }
            }
        }
        return nearEles;
    }
    /// <summary>
    /// 查找给定行列的element
    /// </summary>
    public Element FindElement(int row , int column)
    {
        if( OutOfRange(row , column))
        {
            return null;
        }
        return m_elements.Find((x) => x.Row == row && x.Column == column);
    }

    /// <summary>
    /// 是否超出范围
    /// </summary>
    private bool OutOfRange(int row , int column)
    {
        bool result = row < 0 || row >= Map_Row || column < 0 || column >= Map_Column;
        return result;
    }

    /// <summary>
    /// 更新成功的的条件
    /// </summary>
    public void UpdateSuccessCondition()
    {
        foreach (var ele in m_elements)
        {
            if (ele.State == ElementState.Mark && !ele.isMine)
            {
                return;
            }
            // Any unrevealed or marked non-mine cell blocks the win; mine cells may be in any
            // state.
            if (!ele.isMine && ele.State != ElementState.Visited)
            {
                return;
            }
        }
        this.isWin = true;
    }
}
