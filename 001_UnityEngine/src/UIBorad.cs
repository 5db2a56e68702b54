/*
 * Builds and runs a minesweeper-style board of UIElement cells: it lays out a grid (reusing old
 * cells where it can), places mines on random non-empty cells, and keeps each cell's neighbour
 * mine count in step with every mine it gains or loses. A game starts with CreateNewGame, which
 * loads the flag icon and rebuilds the grid through CreateElements; that step also resets the
 * borders and drops the mine list. It then blanks cells from map data if given, and places mines;
 * CheckFirstElement can then move a mine off the first clicked cell. The jagged m_elements array
 * and the m_mineElements list are the shared state that the win, mark and count queries scan.
 * ShowBorder groups exposed cell edges into runs and draws one sprite per run, while DragBorad and
 * the scan-line and explosion tweens handle movement and effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// 格子盤
/// </summary>
public class UIBorad : UIBase
{
    /// <summary>
    /// Cloned for every new cell; the width of its child UISprite is taken as the cell size by the
    /// border and scan-line maths, and InitFlag hands it the flag texture.
    /// </summary>
    public UIElement m_elementPrefab;
    public MineBattleController m_ctrl;
    public TweenPosition m_explosion_tp;
    /// <summary>
    /// Divided by the number of untriggered mines in PlayShowAllMines to get the delay between mine
    /// reveals.
    /// </summary>
    public float m_showMineDuration;
    public UIGrid m_elementGrid;
    public UISprite m_mineScanLine;
    public UISprite m_topBorder;
    public UISprite m_LeftBorder;
    public UISprite m_RightBorder;
    public UISprite m_BottomBorder;
    /// <summary>
    /// Multiplies the clamped drag delta, so the board moves this many units per unit of pointer
    /// movement.
    /// </summary>
    public float m_translateSpeed = 1;
    /// <summary>
    /// Each axis of a drag delta is clamped to plus or minus this before scaling. For example, with
    /// a clamp of 100 and a speed of 1, a delta of (250, -30) moves the board by (100, -30).
    /// </summary>
    public float m_detlaClamp = 100;

    private int m_row;
    private int m_column;
    private int m_mineCount;
    /// <summary>
    /// Cached so InitFlag loads the head icon only once per show; OnHided clears it so the next
    /// game loads it again.
    /// </summary>
    private Texture2D m_flagIcon;

    /// <summary>
    /// Indexed [row][column]. It is null before the first game and an empty array after
    /// ClearUIElements.
    /// </summary>
    private UIElement[][] m_elements;
    /// <summary>
    /// Cells that hold mines. It is null from ResetUIBorad until CreateMines builds it again, so
    /// the properties and queries that scan it need CreateMines to have run.
    /// </summary>
    private List<UIElement> m_mineElements;
    /// <summary>
    /// Run by AfterPlayingExplosion when it is not null.
    /// </summary>
    private Action m_explosion_action;

    public Transform m_borderParent;

    /// <summary>
    /// Builds a fresh list on each read, holding the mines whose isTriggered is false, and logs how
    /// many there are.
    /// </summary>
    public List<UIElement> LeftMineElements
    {
        get
        {
            List<UIElement> result = new List<UIElement>();
            foreach(var element in m_mineElements)
            {
                if (!element.isTriggered)
                {
                    result.Add(element);
                }
            }
            Debugger.LogDebug("[ahin] 剩余{0}个地雷",result.Count);
            return result;
        }
    }

    /// <summary>
    /// 剩余地雷
    /// </summary>
    public int LeftMineCount
    {
        // Same test as LeftMineElements, but it only counts and builds no list.
        get
        {
            int count = 0;
            foreach (var element in m_mineElements)
            {
                if (!element.isTriggered)
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// 已经标记的地雷的数量
    /// </summary>
    public int MineMarkedCount
    {
        // Counts marked cells among the mines only, so a flag on a safe cell never adds to this
        // number.
        get
        {
            int count = 0;
            foreach (var element in m_mineElements)
            {
                if (element.IsMarked())
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Routes the OnShowBroad event to Show and the OnHided event to Hide.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)EventGameCenter.OnShowBroad,Show),
            new SysEventData((int)EventGameCenter.OnHided,Hide)
        }; ;
    }

    protected override void OnShowed(IEvent evt)
    {
        
    }

    protected override void OnHided(IEvent evt)
    {
        // Dropping the cached texture makes InitFlag instantiate a new one at the next game.
        m_flagIcon = null;
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
	public void CreateNewGame(int row, int column, int mineCount)
    {
        // InitFlag runs first, so the prefab already has its flag set when CreateElements clones
        // new cells from it.
        InitFlag();
        CreateElements(row, column);
        // CreateElements sets m_mineElements to null, so mines can only be placed after it.
        m_mineCount = mineCount;
        CreateMines(mineCount);
    }

    public void CreateNewGame(MineMapData mapData)
    {
        InitFlag();

        CreateElements(mapData.Row, mapData.Column);
        // A cell whose map value is 0 becomes empty before mines are placed, so CreateMines and
        // CheckFirstElement never choose it. The mine count must stay below the number of
        // non-empty cells, otherwise placement finds no free cell.
        for(int i=0;i<m_elements.Length;i++)
        {
            for (int j = 0; j < m_elements[i].Length;j++)
            {
                if (mapData.GetElementEnable(i, j) == 0)
                {
                    m_elements[i][j].SetElementEmpty();
                }
            }
        }
        m_mineCount = mapData.Mines;
        CreateMines(m_mineCount);
    }

    private void InitFlag()
    {
        if (m_flagIcon == null)
        {
            HEAD_ICONS_DATA headIcon = null;
            // The flag comes from the player's main head icon. If the lookup fails, m_flagIcon
            // stays null and the next call tries again.
            if (DICT_HEAD_ICONS.Para.TryGetValue(GamePlayer.Instance.PlayerObj.MainHeadIcon,out headIcon))
            {
                m_flagIcon = (Texture2D)Instantiate(ResLoader.Load<Texture2D>(headIcon.ICON));
                m_elementPrefab.SetMarkFlag(m_flagIcon);
            }
            
        }
    }

    /// <summary>
    /// 清除格子，重新生成新的格子
    /// </summary>
    private void CreateElements(int row,int col)
    {
        // Runs while m_elements still holds the old cells, so each cell about to be reused is
        // reset and the old border sprites are removed.
        ResetUIBorad();
        m_row = row;
        m_column = col;
        // Old cells are queued in row-major order and deactivated. They fill the new grid first,
        // and any left over are destroyed after the loop.
        Queue<UIElement> oldCells = new Queue<UIElement>();
        if (m_elements != null)
        {
            for (int i = 0; i < m_elements.Length; i++)
            {
                for (int j = 0; j < m_elements[i].Length; j++)
                {
                    oldCells.Enqueue(m_elements[i][j]);
                    m_elements[i][j].gameObject.SetActive(false);
                }
            }
        }
        UIElement[][] elements = new UIElement[m_row][];
        // Makes UIGrid wrap after every m_column children, so each line of the grid is one row.
        m_elementGrid.maxPerLine = m_column;
        // Digit counts of the row and column totals, used to zero-pad the cell names.
        int g_rowLength = m_row.ToString().Length;
        int g_colLength = m_column.ToString().Length;
        for (int rowIndex = 0; rowIndex < m_row; rowIndex++)
        {
            elements[rowIndex] = new UIElement[m_column];
            for (int column = 0; column < m_column; column++)
            {
                if (oldCells.Count > 0)
                {
                    elements[rowIndex][column] = oldCells.Dequeue();
                }
                else
                {
                    elements[rowIndex][column] = Instantiate(m_elementPrefab);
                    // Only new clones need parenting and scale; reused cells are already under the
                    // grid.
                    elements[rowIndex][column].transform.parent = m_elementGrid.transform;
                    elements[rowIndex][column].transform.localScale = Vector3.one;
                }
                // Gives PadLeft a total width of one more than the digit count of the total. With
                // 12 rows and 9 columns, cell 3,5 becomes "03-5" and cell 10,5 becomes "10-5", so
                // the names sort in grid order.
                int row_strPadLeftLen = g_rowLength - rowIndex.ToString().Length + 1;
                int col_strPadLeftLen = g_colLength - column.ToString().Length + 1;
                elements[rowIndex][column].gameObject.name = string.Format("{0}-{1}", rowIndex.ToString().PadLeft(row_strPadLeftLen, '0'), column.ToString().PadLeft(col_strPadLeftLen, '0'));
                elements[rowIndex][column].Init(rowIndex, column);
            }
        }
        while(oldCells.Count>0)
        {
            Destroy(oldCells.Dequeue().gameObject);
        }
        m_elements = elements;
        // Asks UIGrid to lay the children out again, and moves the board back to the centre.
        m_elementGrid.repositionNow = true;
        m_uiObj.transform.localPosition = Vector3.zero;
        // Must follow the assignment to m_elements, because SetNextElements reads the field.
        SetNextElements();
    }

    /// <summary>
    /// Links each cell to the cell on its right and the cell below it. Cells in the last column get
    /// no right link here, and cells in the last row get no bottom link.
    /// </summary>
    void SetNextElements()
    {
        for(int row=0;row<m_row;row++)
        {
            for(int column=0;column<m_column;column++)
            {
                // Cell 0,0 has no left or upper neighbour to link from, so it is skipped.
                if (row == 0 && column == 0) continue;
                if(column-1>=0)
                {
                    m_elements[row][column - 1].m_rightElement = m_elements[row][column];
                }
                if(row-1>=0)
                {
                    m_elements[row - 1][column].m_bottomElement = m_elements[row][column];
                }
            }
        }
    }
    /// <summary>
    /// 显示边框容器；左右以横行为准，上下以纵列为准
    /// </summary>
    public void ShowBorder()
    {
        // Top and bottom runs are kept per row index i, and left and right runs per column index
        // j. A left or right entry is shared across rows and found by index, so it receives its
        // column's cells in increasing row order.
        List<Borders> leftBorders = new List<Borders>();
        List<Borders> rightBorders = new List<Borders>();
        List<Borders> topBorders = new List<Borders>();
        List<Borders> bottomBorders = new List<Borders>();
        for (int i = 0; i < m_elements.Length; i++)
        {
            Borders top = new Borders(i);
            topBorders.Add(top);
            Borders bottom = new Borders(i);
            bottomBorders.Add(bottom);
            for (int j = 0; j < m_elements[i].Length; j++)
            {
                Borders left = leftBorders.Find(x => x.m_index == j);
                if (left == null)
                {
                    left = new Borders(j);
                    leftBorders.Add(left);
                }
                Borders right = rightBorders.Find(x => x.m_index == j);
                if (right == null)
                {
                    right = new Borders(j);
                    rightBorders.Add(right);
                }

                // The Borders entries for this column are created before this skip, so a column
                // made of empty cells still has entries; their runs stay empty.
                if (m_elements[i][j].IsEmpty()) continue;//空白区不判断

                if (i == 0)///第一行
                {
                    top.AddElement(m_elements[i][j]);
                }
                if (i == m_elements.Length - 1)///最后一行
                {
                    bottom.AddElement(m_elements[i][j]);
                }
                if (j == 0)///第一列
                {
                    left.AddElement(m_elements[i][j]);
                }
                if (j == m_elements[i].Length - 1)///最后一列
                {
                    right.AddElement(m_elements[i][j]);
                }
                // An edge is also added next to an empty neighbour; the index checks keep each
                // lookup in range.
                if (i > 0 && m_elements[i - 1][j].IsEmpty())///上面为空白区，为一个新边
                {
                    top.AddElement(m_elements[i][j]);
                }
                if (i < m_elements.Length - 1 && m_elements[i + 1][j].IsEmpty())///下面为空白区
                {
                    bottom.AddElement(m_elements[i][j]);
                }
                if (j > 0 && m_elements[i][j - 1].IsEmpty())///左边为空白区
                {
                    left.AddElement(m_elements[i][j]);
                }
                if (j < m_elements[i].Length - 1 && m_elements[i][j + 1].IsEmpty())///右边为空白区
                {
                    right.AddElement(m_elements[i][j]);
                }
            }
        }

        // Draws one sprite per run. The first run of each Borders is created in its constructor
        // and may still be empty, which CreateBorder ignores.
        foreach(var left in leftBorders)
        {
            foreach(var border in left.m_borders)
            {
                CreateBorder(border, (int)BorderPos.Left);
            }
        }
        foreach (var right in rightBorders)
        {
            foreach (var border in right.m_borders)
            {
                CreateBorder(border, (int)BorderPos.Right);
            }
        }
        foreach (var top in topBorders)
        {
            foreach (var border in top.m_borders)
            {
                CreateBorder(border, (int)BorderPos.Top);
            }
        }
        foreach (var bottom in bottomBorders)
        {
            foreach (var border in bottom.m_borders)
            {
                CreateBorder(border, (int)BorderPos.Bottom);
            }
        }
    }

    enum BorderPos
    {
        Left,
        Right,
        Top,
        Bottom
    }

    void CreateBorder(List<UIElement> borderEles, int atPos)
    {
        // The cell size comes from the prefab's sprite width. For 3 cells of width 60, the length
        // is 3*60 + 30 + 1 = 211.
        int w_h = m_elementPrefab.GetComponentInChildren<UISprite>().width;
        int height = borderEles.Count * w_h + w_h / 2 + 1;
        UISprite sprite = null;
        Vector3 centerPos = Vector3.zero;
        // Returns here for an empty run, after the size has already been read.
        if (borderEles.Count == 0) return;
        // For an odd count the middle cell is the centre (index 1 of 3). For an even count the
        // centre is the midpoint of the first and last cells.
        if (borderEles.Count % 2 != 0)
        {
            var ele = borderEles[borderEles.Count / 2];
            centerPos = ele.transform.localPosition;
        }
        else
        {
            var first = borderEles[0];
            var last = borderEles[borderEles.Count - 1];
            centerPos = (last.transform.localPosition + first.transform.localPosition) / 2;
        }
        // Case values follow the BorderPos order: 0 is left, 1 right, 2 top and 3 bottom. Any
        // other value creates nothing.
        switch (atPos)
        {
            case 0:
                sprite = Instantiate(m_LeftBorder);
                sprite.transform.parent = m_borderParent;
                sprite.transform.localScale = Vector3.one;
                sprite.height = height;
                // Moves the sprite half a cell plus 15 units outward. With 60-unit cells that is
                // 45 units. The top and bottom cases also set the run length on height.
                centerPos.x -= (w_h / 2f + 15f);
                sprite.transform.localPosition = centerPos;
                sprite.gameObject.SetActive(true);
                break;
            case 1:
                sprite = Instantiate(m_RightBorder);
                sprite.transform.parent = m_borderParent;
                sprite.transform.localScale = Vector3.one;
                sprite.height = height;
                centerPos.x += (w_h / 2f + 15f);
                sprite.transform.localPosition = centerPos;
                sprite.gameObject.SetActive(true);
                break;
            case 2:
                sprite = Instantiate(m_topBorder);
                sprite.transform.parent = m_borderParent;
                sprite.transform.localScale = Vector3.one;
                sprite.height = height;
                centerPos.y += (w_h / 2f + 15f);
                sprite.transform.localPosition = centerPos;
                sprite.gameObject.SetActive(true);
                break;
            case 3:
                sprite = Instantiate(m_BottomBorder);
                sprite.transform.parent = m_borderParent;
                sprite.transform.localScale = Vector3.one;
                sprite.height = height;
                centerPos.y -= (w_h / 2f + 15f);
                sprite.transform.localPosition = centerPos;
                sprite.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    public void ClearUIElements()
    {
        Debugger.LogDebug("[ahin] ClearUIElements()");
        // The array is replaced with an empty one before ResetUIBorad, so the reset loop does not
        // touch the cells just destroyed.
        NGUITools.DestroyChildren(m_elementGrid.transform);
        m_elements = new UIElement[0][];
        ResetUIBorad();
    }

    private void ResetUIBorad()
    {
        NGUITools.DestroyChildren(m_borderParent);

        if (m_elements != null)
        {
            foreach (var row in m_elements)
            {
                foreach (var element in row)
                {
                    element.Reset();
                }
            }
        }
        if (m_mineElements != null)
        {
            m_mineElements.Clear();
        }
        // Leaves the mine list null; CreateMines builds a new one.
        m_mineElements = null;
    }

    /// <summary>
    /// 生成地雷
    /// </summary>
    public void CreateMines(int mineCount)
    {
        m_mineElements = new List<UIElement>();
        int curMine = 0;
        // Seeds Unity's random generator with the real time since startup, truncated to whole
        // seconds.
        UnityEngine.Random.InitState((int)Time.realtimeSinceStartup);
        // Draws random cells until mineCount distinct non-empty, non-mine cells hold a mine. Each
        // placement raises the counts of up to 8 neighbours.
        while (curMine < mineCount)
        {
            int row = UnityEngine.Random.Range(0, m_row);
            int column = UnityEngine.Random.Range(0, m_column);
            var element = m_elements[row][column];
            if (!element.isMine && !element.IsEmpty())
            {
                element.SetMine();
                m_mineElements.Add(element);
                AddAroundMineCount(element);
                curMine++;
                Debugger.LogDebug("[ahin]第{0}個地雷在 {1}-{2}",curMine, row, column);
            }
        }
        // Rewinds the explosion tween so it can play again in the new game.
        m_explosion_tp.ResetToBeginning();
    }

    /// <summary>
    /// 检查第一次点击的周边是否存在地雷
    /// </summary>
    public void CheckFirstElement(int start_row, int start_column)
    {
        // Only the clicked cell itself is tested. If it holds a mine, the mine moves to another
        // random non-empty, non-mine cell and the mine total stays the same. This needs at least
        // one such cell other than the start cell.
        var element = m_elements[start_row][start_column];
        if (element.isMine)
        {
            element.ResetMine();
            // Lowers the neighbour counts before the mine is placed elsewhere, so each count stays
            // equal to the number of mines around it.
            ReduceAroundMineCount(element);
            m_mineElements.Remove(element);
            UnityEngine.Random.InitState((int)Time.realtimeSinceStartup);
            while (true)
            {
                int row = UnityEngine.Random.Range(0, m_row);
                int column = UnityEngine.Random.Range(0, m_column);
                if(row == start_row)
                { 
                    if(column == start_column)
                    {
                        continue;
                    }
                }
                element = m_elements[row][column];
                if (!element.isMine && !element.IsEmpty())
                {
                    break;
                }
            }
            element.SetMine();
            m_mineElements.Add(element);
            AddAroundMineCount(element);
        }
    }

    /// <summary>
    /// 将元素周围的雷数减一
    /// </summary>
    private void ReduceAroundMineCount(UIElement element)
    {
        var elements = GetNearElements(element);
        foreach (var item in elements)
        {
            item.ReduceNearMineCount();
        }
    }

    /// <summary>
    /// Returns neighbours clockwise, starting directly above: N, NE, E, SE, S, SW, W, NW. A corner
    /// cell yields 3, an edge cell 5 and an inner cell 8. Empty cells are included, so their counts
    /// change too.
    /// </summary>
    public List<UIElement> GetNearElements(UIElement element)
    {
        List<UIElement> potentialRect = new List<UIElement>();
        int row = 0;
        int column = 0;
        row = element.Row - 1;
        column = element.Column;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row - 1;
        column = element.Column + 1;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row;
        column = element.Column + 1;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row + 1;
        column = element.Column + 1;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row + 1;
        column = element.Column;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row + 1;
        column = element.Column - 1;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row;
        column = element.Column - 1;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        row = element.Row - 1;
        column = element.Column - 1;
        if (!OutOfRange(row, column))
        {
            potentialRect.Add(m_elements[row][column]);
        }
        return potentialRect;
    }

    /// <summary>
    /// 统计元素周围的雷数
    /// </summary>
    private void AddAroundMineCount(UIElement element)
    {
        var elements = GetNearElements(element);
        foreach (var item in elements)
        {
            item.AddNearMineCount();
        }
    }

    /// <summary>
    /// True when the cell lies outside the grid; GetNearElements uses it to drop neighbours past an
    /// edge.
    /// </summary>
    private bool OutOfRange(int row,int column)
    {
        return (row < 0 || column < 0 || row >= m_row || column >= m_column);
    }

    /// <summary>
    /// Counts neighbours whose state is Mark, using the same eight-way lookup.
    /// </summary>
    public int GetMarkedElementCount(UIElement element)
    {
        int count = 0;
        var elements = GetNearElements(element);
        foreach(var item in elements)
        {
            if(item.State == ElementState.Mark)
            {
                count++;
            }
        }
        return count;
    }

    public void UncoverNearElement(UIElement element)
    {
        // Runs on this component, so the board must stay active until the coroutine ends.
        StartCoroutine(PlayUncoverNearElement(element));
    }

    IEnumerator PlayUncoverNearElement(UIElement element)
    {
        // Waits one fixed-update step, then calls ShowVisied on each neighbour.
        yield return new WaitForFixedUpdate();
        var elements = GetNearElements(element);
        foreach (var item in elements)
        {
            item.ShowVisied();
        }

    }

    /// <summary>
    /// 判断当前的所有地雷是否都被标记了
    /// </summary>
    public bool IsAllMineMarked()
    {
        foreach (var row in m_elements)
        {
            foreach (var element in row)
            {
                if(m_mineElements.Contains(element))
                {
                    if(!element.IsMarked())
                    {
                        return false;
                    }
                }
                if (!element.isMine)
                {
                    if(element.IsMarked())
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Every non-mine cell must report IsVisited. Unlike IsWin, empty cells are not excused here,
    /// so for them the result rests on IsVisited.
    /// </summary>
    public bool IsAllUncover()
    {
        foreach(var row in m_elements)
        {
            foreach(var element in row)
            {
                if(!element.isMine)
                {
                    if(!element.IsVisited())
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// True once no mine is left in the Normal state; an empty mine list also gives true.
    /// </summary>
    public bool IsAllMinesTriggered()
    {
        foreach (var item in m_mineElements)
        {
            if(item.State == ElementState.Normal)
            {
                return false;
            }
        }
        return true;

    }

    /// <summary>
    /// 显示所有地雷
    /// </summary>
    public void ShowAllMines(bool isWin)
    {
        // Starts the scan-line sweep; the balance state is told it is done through OnFinished.
        ShowMineScanLine();
    }

    public void ShowMineScanLine()
    {
        int g_w_h = m_elementPrefab.GetComponentInChildren<UISprite>().width;
        // Half the board height. With 10 rows and 10 columns of 60 units, the line is 600 wide and
        // sweeps from y = 330 to y = -300.
        int height = g_w_h * m_row / 2;
        int width = m_column * g_w_h;
        m_mineScanLine.width = width;
        var tp = m_mineScanLine.GetComponent<TweenPosition>();
        tp.from = new Vector3(0,height + g_w_h/2f,0);
        tp.to = new Vector3(0, -height,0);
        tp.eventReceiver = gameObject;
        // The tween calls OnFinished by name on this game object, so renaming that method breaks
        // the callback.
        tp.callWhenFinished = "OnFinished";
        tp.ResetToBeginning();
        tp.PlayForward();
        m_mineScanLine.gameObject.SetActive(true);
    }

    void OnFinished()
    {
        m_mineScanLine.gameObject.SetActive(false);
        // Reports to the balance battle state that the mine display is over.
        BalanceState state = (BalanceState)BattleStateSys.Instance.GetBattleState(BattleStateID.Balance);
        state.OnFinishedShowMines();
    }

    IEnumerator PlayShowAllMines(bool isWin)
    {
        // The delay is capped at 0.2 seconds: 3 seconds over 10 mines gives 0.3, which becomes
        // 0.2. With no mines left, float division gives infinity or NaN, and Mathf.Min still
        // yields 0.2.
        float intervalTime = m_showMineDuration / LeftMineCount;
        intervalTime = Mathf.Min(intervalTime, 0.2f);
        Dictionary<int, List<UIElement>> g_m_mineElementsRowDict = new Dictionary<int, List<UIElement>>();
        foreach (var item in m_mineElements)
        {
            if (!g_m_mineElementsRowDict.ContainsKey(item.Row))
            {
                g_m_mineElementsRowDict.Add(item.Row, new List<UIElement>());
            }
            g_m_mineElementsRowDict[item.Row].Add(item);
        }

        for(int i=0;i<m_mineElements.Count;i++)
        {
            // Mines already triggered are skipped and cost no wait.
            if (m_mineElements[i].isTriggered) continue;
            m_mineElements[i].ShowLeftMine(isWin);
            yield return new WaitForSeconds(intervalTime);
        }
        // Reports completion only after the last reveal and its wait.
        BalanceState state = (BalanceState)BattleStateSys.Instance.GetBattleState(BattleStateID.Balance);
        state.OnFinishedShowMines();
    }

    public void DragBorad(Vector2 detla)
    {
        float xDelta = Mathf.Clamp(detla.x, -m_detlaClamp, m_detlaClamp);
        float yDelta = Mathf.Clamp(detla.y, -m_detlaClamp, m_detlaClamp);
        Debugger.LogDebug("[ahin] UIBorad.DragBorad() delta = {0}", detla);
        // Half the board's width and height in units, measured from the centre. With 10 columns of
        // size 60, x may range from -300 to 300.
        float xUpBoder = m_column * m_elementPrefab.Size / 2f;
        float yUpBoder = m_row * m_elementPrefab.Size / 2f;
        Vector3 dest = m_uiObj.transform.localPosition + new Vector3(xDelta * m_translateSpeed, yDelta * m_translateSpeed, 0);
        // A move is applied only if the new position stays inside both bounds. Otherwise the whole
        // move is rejected, with no partial slide along the other axis.
        if(dest.x<=xUpBoder && dest.x>=-xUpBoder && dest.y<=yUpBoder && dest.y >= -yUpBoder)
        {
            Debugger.Log("[ahin] 可以拖动");
            m_uiObj.transform.localPosition = dest;
        }
        else
        {
            Debugger.Log("[ahin] 不可拖动");
        }
    }

    public void GameStart()
    {
        foreach (var row in m_elements)
        {
            foreach (var item in row)
            {
                // Turns on the BoxCollider of every cell.
                item.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    public void PlayCreateBroadAnim()
    {
        Debugger.LogDebug("[ahin] PlayCreateBroadAnim()");
        // The effect starts at cell 0,0, so the grid needs at least one row and one column.
        this.m_elements[0][0].PlayCreateEffect();
        m_elementGrid.transform.localPosition = Vector3.zero;
    }

    public void PlayExplosionEffect()
    {
        m_explosion_tp.PlayForward();
    }

    /// <summary>
    /// Runs the stored callback if one is set, then rewinds the explosion tween for the next play.
    /// </summary>
    private void AfterPlayingExplosion()
    {
        if(m_explosion_action!=null)
        {
            m_explosion_action();
        }
        m_explosion_tp.ResetToBeginning();
    }

    /// <summary>
    /// The player wins when every non-mine cell is Visited or Empty; mark states make no
    /// difference.
    /// </summary>
    public bool IsWin()
    {
        foreach (var row in m_elements)
        {
            foreach (var item in row)
            {
                if(!item.isMine)
                {
                    if(item.State != ElementState.Visited && item.State !=  ElementState.Empty)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    public void PlayClosingEffect()
    {
        // Like the create effect, this starts from cell 0,0.
        m_elements[0][0].PlayClosingEffect();
    }


    /// <summary>
    /// Collects one row's or one column's exposed cells into runs of contiguous cells. m_index is
    /// the row or column it belongs to, and each list in m_borders becomes one border sprite.
    /// </summary>
    private class Borders
    {
        public int m_index;
        public List<List<UIElement>> m_borders;
        List<UIElement> m_curBorder;

        public Borders(int index)
        {
            this.m_index = index;
            m_borders = new List<List<UIElement>>();
            m_curBorder = new List<UIElement>();
            this.AddBorder(m_curBorder);
        }

        public void AddBorder(List<UIElement> border)
        {
            m_borders.Add(border);
        }

        public void AddElement(UIElement ele)
        {
            // A cell in the same column that is not the row just below the last one starts a new
            // run; a cell in the same row works the same way with columns. A cell already in the
            // run is not added twice.
            if (m_curBorder.Count > 0)
            {
                int preRow = m_curBorder[m_curBorder.Count - 1].Row;
                int preCol = m_curBorder[m_curBorder.Count - 1].Column;

                int row = ele.Row;
                int col = ele.Column;
                if (preCol == col)
                {
                    if (preRow != row - 1)
                    {
                        m_curBorder = new List<UIElement>();
                        this.AddBorder(m_curBorder);
                    }
                    if (!m_curBorder.Contains(ele))
                    {
                        m_curBorder.Add(ele);
                    }
                }
                if (preRow == row)
                {
                    if (preCol != col - 1)
                    {
                        m_curBorder = new List<UIElement>();
                        this.AddBorder(m_curBorder);
                    }
                    if (!m_curBorder.Contains(ele))
                    {
                        m_curBorder.Add(ele);
                    }
                }
            }
            else if (!m_curBorder.Contains(ele))
            {
                m_curBorder.Add(ele);
            }
        }
    }
}
