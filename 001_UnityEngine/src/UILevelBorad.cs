/*
 * Builds and runs a minesweeper-style board inside a UI panel. CreateNewGame lays out a
 * row-by-column grid of UIElement2 cells, reusing old cells where it can, then blanks the cells
 * the map data disables. It then scatters mines, raising each neighbour's count as it goes.
 * CheckFirstElement moves a mine away from the first opened cell, and GetNearElements supplies the
 * eight-neighbour lookup used for counts, mark totals and uncovering. ShowBorder traces outline
 * sprites along the edges of the non-empty region, and the end-of-game checks scan the grid and
 * m_mineElements, which ResetUIBorad clears before each rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf.Meta;
using UnityEngine;

public class UILevelBorad : UIBase
{
    /// <summary>
    /// Multiplies each clamped drag delta in DragBorad.
    /// </summary>
    public float m_translateSpeed = 1;
    /// <summary>
    /// Per-axis limit on one drag delta before scaling; with 100, a delta of (250, -30) becomes
    /// (100, -30).
    /// </summary>
    public float m_detlaClamp = 100;

    public UIElement2 m_elementPrefab;
    public TweenPosition m_explosion_tp;
    /// <summary>
    /// Total time that PlayShowAllMines spreads over the remaining mines, capped at 0.2 seconds per
    /// mine.
    /// </summary>
    public float m_showMineDuration;
    public UIGrid m_elementGrid;
    public UISprite m_mineScanLine;
    public UISprite m_topBorder;
    public UISprite m_LeftBorder;
    public UISprite m_RightBorder;
    public UISprite m_BottomBorder;

    /// <summary>
    /// Grid size from the last CreateElements; OutOfRange and the layout, drag and scan-line sizes
    /// all read these.
    /// </summary>
    private int m_row;
    private int m_column;
    private int m_mineCount;
    /// <summary>
    /// Instantiated copy of the player's head icon, used as the mark flag; OnHided nulls it so the
    /// next InitFlag loads it again.
    /// </summary>
    private Texture2D m_flagIcon;

    /// <summary>
    /// Jagged grid indexed [row][column]; CreateElements passes these same indexes to each cell's
    /// Init.
    /// </summary>
    private UIElement2[][] m_elements;

    /// <summary>
    /// Cells currently holding a mine, in placement order; CreateMines and CheckFirstElement add to
    /// it and ResetUIBorad empties it.
    /// </summary>
    private List<UIElement2> m_mineElements = new List<UIElement2>();
    public List<UIElement2> LeftMineElements
    {
        // Builds a new list on every read, holding the mines whose isTriggered is still false.
        get
        {
            List<UIElement2> leftMines = new List<UIElement2>();
            foreach (var item in m_mineElements)
            {
                if (!item.isTriggered)
                {
                    leftMines.Add(item);
                }
            }

            return leftMines;
        }
    }

    public int LeftMineCount
    {
        // Same filter as LeftMineElements, but it only counts and allocates no list.
        get
        {
            int leftCount = 0;
            foreach (var item in m_mineElements)
            {
                if (!item.isTriggered)
                {
                    leftCount++;
                }
            }

            return leftCount;
        }
    }

    public int MineMarkedCount
    {
        // Only marked mines are counted; marks placed on safe cells are not included.
        get
        {
            int count = 0;
            foreach (var item in m_mineElements)
            {
                if (item.IsMarked())
                {
                    count++;
                }
            }
            return count;
        }
    }

    #region 注册消息

    protected override SysEventData[] GetUIEventMap()
    {
        // Binds the first event to Show and the second to Hide, so the panel opens and closes on
        // them.
        return new SysEventData[]
        {
            new SysEventData(EventID.关卡战斗面板显示,Show),
            new SysEventData(EventID.有信息面板处于显示状态,Hide),
        };
    }

    protected override void OnShowed(IEvent evt)
    {
    }

    protected override void OnHided(IEvent evt)
    {
        // Dropping the flag texture makes InitFlag load the current head icon again for the next
        // game.
        m_flagIcon = null;
    }

    #endregion

    #region 创建地图

    public void CreateNewGame(MineMapData mapData, GameType gameType)
    {
        // Order matters here: the flag goes onto the prefab before cells are cloned, and cells are
        // blanked before CreateMines runs, because CreateMines skips empty cells. The map data is
        // read at (i, j) in the same row-major order as m_elements.
        InitFlag();
        CreateElements(mapData.Row, mapData.Column, gameType);

        for (int i = 0; i < m_elements.Length; i++)
        {
            for (int j = 0; j < m_elements[i].Length; j++)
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
        // If the icon is not in the table, m_flagIcon stays null and the prefab keeps whatever
        // flag it had before. The flag is set on the prefab that CreateElements clones.
        if (m_flagIcon == null)
        {
            HEAD_ICONS_DATA headIconData = null;
            if (DICT_HEAD_ICONS.Para.TryGetValue(GamePlayer.Instance.PlayerObj.MainHeadIcon, out headIconData))
            {
                m_flagIcon =
                    (Texture2D)
                        Instantiate(
                        ResLoader.Load<Texture2D>(headIconData.ICON));

                m_elementPrefab.SetMarkFlag(m_flagIcon);
            }
        }
    }

    private void CreateElements(int row, int column,GameType gameType)
    {
        // Clears borders and the mine list and resets every existing cell before those cells are
        // recycled.
        ResetUIBorad();

        m_row = row;
        m_column = column;

        // Old cells are queued in row-major order, hidden, and then dequeued into the new layout.
        // A bigger grid instantiates the missing cells and a smaller one destroys the leftovers.
        // For example, rebuilding a 9×9 board (81 cells) as 16×16 reuses 81 cells and creates 175.
        Queue<UIElement2> oldCells = new Queue<UIElement2>();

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

            Debugger.LogWarning("[ahin] 旧格子有{0}个", oldCells.Count);
        }

        UIElement2[][] elements = new UIElement2[m_row][];
        // The UIGrid wraps after m_column children, so the order of the children gives the rows.
        m_elementGrid.maxPerLine = m_column;

        // Digit counts of the row and column totals, used to zero-pad the cell names.
        int rowCharCount = m_row.ToString().Length;
        int columnCharCount = m_column.ToString().Length;


        for (int i = 0; i < m_row; i++)
        {
            elements[i] = new UIElement2[m_column];

            for (int j = 0; j < m_column; j++)
            {
                if (oldCells.Count > 0)
                {
                    elements[i][j] = oldCells.Dequeue();
                }
                else
                {
                    elements[i][j] = Instantiate(m_elementPrefab);
                    elements[i][j].transform.SetParent(m_elementGrid.transform, false);
                }

                // The pad width is the total's digit count minus the index's digit count, plus
                // one. With 12 rows, row 3 gets width 2 and becomes "03", while row 10 gets width
                // 1 and stays "10".
                var rowPadLeftCount = rowCharCount - i.ToString().Length + 1;
                var columnPadLeftCount = columnCharCount - j.ToString().Length + 1;

                elements[i][j].gameObject.name = string.Format("{0}-{1}", i.ToString().PadLeft(rowPadLeftCount, '0'),
                    j.ToString().PadLeft(columnPadLeftCount, '0'));
                elements[i][j].Init(i, j,gameType);
                // Back reference from each cell to this board.
                elements[i][j].m_uiBorad = this;
            }
        }

        // Cells left over after filling a smaller grid are destroyed rather than kept.
        while (oldCells.Count > 0)
        {
            Destroy(oldCells.Dequeue().gameObject);
        }

        m_elements = elements;
        // Asks the grid to lay out its children again, and the panel is recentred by zeroing its
        // local position.
        m_elementGrid.repositionNow = true;
        m_uiObj.transform.localPosition = Vector3.zero;

        SetNextElements();
    }

    private void SetNextElements()
    {
        // Links each cell to its right neighbour and to the cell below it. Nothing here assigns a
        // right link in the last column or a bottom link in the last row. The (0,0) skip only ends
        // that iteration early; both guards would already fail there.
        for (int i = 0; i < m_row; i++)
        {
            for (int j = 0; j < m_column; j++)
            {
                if (i == 0 && j == 0)
                    continue;

                if (j - 1 >= 0)
                {
                    m_elements[i][j - 1].m_rightElement = m_elements[i][j];
                }

                if (i - 1 >= 0)
                {
                    m_elements[i - 1][j].m_bottomElement = m_elements[i][j];
                }
            }
        }
    }

    #endregion 

    #region 板块边界

    public void ShowBorder()
    {
        // Each row gets a top and a bottom Borders, and each column gets a left and a right one. A
        // non-empty cell joins an edge when it lies on the grid's outer side, or when its
        // neighbour in that direction is empty. Each Borders splits its cells into runs of
        // adjacent cells, and every run becomes one sprite through CreateBorder, with side codes 1
        // left, 2 right, 3 top and 4 bottom.
        List<Borders> lefts = new List<Borders>();
        List<Borders> rights = new List<Borders>();

        List<Borders> bottoms = new List<Borders>();
        List<Borders> tops = new List<Borders>();

        for (int i = 0; i < m_elements.Length; i++)
        {
            Borders topB = new Borders(i);
            tops.Add(topB);

            Borders bottomB = new Borders(i);
            bottoms.Add(bottomB);

            // lefts and rights persist across rows and are found by column index, so each column's
            // Borders receives cells from every row, top to bottom.
            for (int j = 0; j < m_elements[i].Length; j++)
            {
                //先分组左右
                var leftBorder = lefts.Find(x => x.m_index == j);
                if (leftBorder == null)
                {
                    leftBorder = new Borders(j);
                    lefts.Add(leftBorder);
                }

                var rightBorder = rights.Find(x => x.m_index == j);
                if (rightBorder == null)
                {
                    rightBorder = new Borders(j);
                    rights.Add(rightBorder);
                }

                // Empty cells never join an edge; they only cause their non-empty neighbours to
                // get one.
                if (!m_elements[i][j].IsEmpty())
                {
                    if (i == 0)
                    {
                        topB.AddElement(m_elements[i][j]);
                    }

                    if (i == m_elements.Length - 1)
                    {
                        bottomB.AddElement(m_elements[i][j]);
                    }

                    if (j == 0)
                    {
                        leftBorder.AddElement(m_elements[i][j]);
                    }

                    if (j == m_elements[i].Length - 1)
                    {
                        rightBorder.AddElement(m_elements[i][j]);
                    }

                    // A top or bottom edge is added where the cell above or below is empty; the
                    // index checks keep each lookup in range.
                    if (i > 0 && m_elements[i-1][j].IsEmpty())
                    {
                        topB.AddElement(m_elements[i][j]);
                    }

                    if (i < m_elements.Length - 1 && m_elements[i+1][j].IsEmpty())
                    {
                        bottomB.AddElement(m_elements[i][j]);
                    }

                    // Same rule sideways: a side edge is added next to an empty cell, with the
                    // index checks keeping each lookup in range.
                    if (j > 0 && m_elements[i][j-1].IsEmpty())
                    {
                        leftBorder.AddElement(m_elements[i][j]);
                    }

                    if (j < m_elements[i].Length - 1 && m_elements[i][j+1].IsEmpty())
                    {
                        rightBorder.AddElement(m_elements[i][j]);
                    }
                }
            }
        }

        foreach (Borders left in lefts)
        {
                foreach (List<UIElement2> leftBorderEle in left.m_borders)
                {
                    CreateBorder(leftBorderEle,1);
                }
        }

        foreach (Borders right in rights)
        {
                foreach (List<UIElement2> rightBorderEle in right.m_borders)
                {
                    CreateBorder(rightBorderEle,2);
                }
        }

        foreach (Borders top in tops)
        {
                foreach (List<UIElement2> topBorderEle in top.m_borders)
                {
                    CreateBorder(topBorderEle,3);
                }
        }

        foreach (Borders bottom in bottoms)
        {
                foreach (List<UIElement2> bottomBorderEle in bottom.m_borders)
                {
                    CreateBorder(bottomBorderEle,4);
                }
        }
        
    }

    private enum BorderPos
    {
        Left,
        Right,
        Top,
        Bottom
    }

    private class Borders
    {
        /// <summary>
        /// The index of the row (top or bottom) or column (left or right) whose edge cells this
        /// object groups into runs.
        /// </summary>
        public int m_index;
        public List<List<UIElement2>> m_borders;
        private List<UIElement2> m_curBorder;

        /// <summary>
        /// Starts with one empty run already in m_borders, so a Borders that never receives a cell
        /// yields a single empty list, which CreateBorder returns from straight away.
        /// </summary>
        public Borders(int index)
        {
            m_index = index;
            m_borders = new List<List<UIElement2>>();
            m_curBorder = new List<UIElement2>();
            AddBorder(m_curBorder);
        }

        public void AddBorder(List<UIElement2> border)
        {
            m_borders.Add(border);
        }

        public void AddElement(UIElement2 ele)
        {
            // A cell extends the current run when it is the next cell down in the same column, or
            // the next cell right in the same row; otherwise a new run is started first. On a left
            // edge, cells (2,0), (3,0) and (5,0) give the runs [(2,0),(3,0)] and [(5,0)].
            if (m_curBorder.Count > 0)
            {
                var curEleRowIndex = m_curBorder[m_curBorder.Count - 1].Row;
                var curEleColIndex = m_curBorder[m_curBorder.Count - 1].Column;

                var targetRow = ele.Row;
                var targetCol = ele.Column;

                if (curEleColIndex == targetCol)
                {
                    if (curEleRowIndex != targetRow - 1)
                    {
                        m_curBorder = new List<UIElement2>();
                        AddBorder(m_curBorder);
                    }

                    if (!m_curBorder.Contains(ele))
                    {
                        m_curBorder.Add(ele);
                    }
                }

                if (curEleRowIndex == targetRow)
                {
                    if (curEleColIndex != targetCol - 1)
                    {
                        m_curBorder = new List<UIElement2>();
                        AddBorder(m_curBorder);
                    }

                    if (!m_curBorder.Contains(ele))
                    {
                        m_curBorder.Add(ele);
                    }
                }
            }
            else
            {
                if (!m_curBorder.Contains(ele))
                {
                    m_curBorder.Add(ele);
                }
            }
        }
    }

    private void CreateBorder(List<UIElement2> borderEles, int atPos)
    {
        // The cell size is the width of the first UISprite under the prefab.
        int size = m_elementPrefab.GetComponentInChildren<UISprite>().width;

        // Covers the run plus half a cell and one pixel: three 60-wide cells give 3*60 + 30 + 1 =
        // 211.
        int length = borderEles.Count * size + size/2 + 1;
        

        UISprite border = null;
        Vector3 centerPos = Vector3.zero;

        if (borderEles.Count == 0)
        {
            return;
        }

        // For an odd count the centre is the middle cell's position; for an even count it is the
        // midpoint between the first and last cells.
        if (borderEles.Count %2 !=0)
        {
            var centerEle = borderEles[borderEles.Count/2];
            centerPos = centerEle.transform.localPosition;
        }
        else
        {
            var first = borderEles[0];
            var last = borderEles[borderEles.Count-1];
            centerPos = (last.transform.localPosition + first.transform.localPosition)/2;
        }

        // Pushes the sprite outward from the cells by half a cell plus 15, which is 45 for a
        // 60-wide cell. The same length goes into height for all four sides.
        var extraSpace = size / 2f + 15f;

        switch (atPos)
        {
            case 1:
                border = Instantiate(m_LeftBorder);
                centerPos.x -= extraSpace;
                break;
            case 2:
                border = Instantiate(m_RightBorder);
                centerPos.x += extraSpace;
                break;
            case 3:
                border = Instantiate(m_topBorder);
                centerPos.y +=  extraSpace;
                break;
            case 4:
                border = Instantiate(m_BottomBorder);
                centerPos.y -= extraSpace;
                break;
        }

        if (border != null)
        {
            // Parenting under m_borderParent lets ResetUIBorad remove every outline with a single
            // DestroyChildren call; the scale is reset to one after reparenting.
            border.transform.parent = m_borderParent;
            border.transform.localScale = Vector3.one;
            border.height = length;
            border.transform.localPosition = centerPos;
            border.gameObject.SetActive(true);
        }
    }



    public Transform m_borderParent;

    #endregion

    #region 地雷

    public void ClearUIElements()
    {
        Debugger.LogDebug("[ahin] ClearUIElements()");
        ResetUIBorad();
    }

    private void ResetUIBorad()
    {
        // Removes the border sprites, resets every cell and empties the mine list, but keeps
        // m_elements so that CreateElements can recycle the cells.
        NGUITools.DestroyChildren(m_borderParent);

        if (m_elements != null)
        {
            foreach (var element in m_elements)
            {
                foreach (var item in element)
                {
                    item.Reset();
                }
            }
        }
        m_mineElements.Clear();
    }

    public void CreateMines(int mineCount)
    {
        int createdCount = 0;
        // Seeds Unity's generator from whole seconds since startup, then draws random cells until
        // mineCount cells are mines. Draws that land on a mine or an empty cell are repeated. Each
        // new mine raises the count on up to eight neighbours.
        UnityEngine.Random.InitState((int)Time.realtimeSinceStartup);

        while (createdCount < mineCount)
        {
            int row = UnityEngine.Random.Range(0, m_row);
            int column = UnityEngine.Random.Range(0, m_column);

            UIElement2 element = m_elements[row][column];

            if (!element.isMine && !element.IsEmpty())
            {
                element.SetMine();
                m_mineElements.Add(element);
                AddAroundMineCount(element);
                createdCount++;
            }
        }

        // Rewinds the explosion tween so it is ready for the new game.
        m_explosion_tp.ResetToBeginning();
    }

    public void CheckFirstElement(int start_row, int start_column)
    {
        // If the first opened cell is a mine, the mine is removed and its neighbours' counts are
        // lowered. It is then placed on a random other cell that is non-empty and not a mine. The
        // new spot may still border the start cell, so the start cell's count can be non-zero.
        var element = m_elements[start_row][start_column];
        if (element.isMine)
        {
            element.ResetMine();
            ReduceAroundMineCount(element);
            m_mineElements.Remove(element);

            UnityEngine.Random.InitState((int)Time.realtimeSinceStartup);
            while (true)
            {
                var row = UnityEngine.Random.Range(0, m_row);
                var col = UnityEngine.Random.Range(0, m_column);

                if ((row == start_row) && (col == start_column))
                {
                    continue;
                }

                var ele = m_elements[row][col];
                if (!ele.isMine && !ele.IsEmpty())
                {
                    ele.SetMine();
                    m_mineElements.Add(ele);
                    AddAroundMineCount(ele);
                    break;
                }
            }
        }
    }


    #region 矩阵算法

    private void ReduceAroundMineCount(UIElement2 element)
    {
        var elements = GetNearElements(element);

        foreach (var ele in elements)
        {
            ele.ReduceNearMineCount();
        }
    }

    public List<UIElement2> GetNearElements(UIElement2 element)
    {
        // Returns the neighbours that lie in range, clockwise from the cell above: up, up-right,
        // right, down-right, down, down-left, left, up-left. A corner cell gets 3, an edge cell 5
        // and an interior cell 8. Empty cells and mines are included.
        List<UIElement2> elements = new List<UIElement2>();

        int row = element.Row - 1;
        int column = element.Column;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row - 1;
        column = element.Column + 1;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row;
        column = element.Column + 1;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row + 1;
        column = element.Column + 1;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row + 1;
        column = element.Column;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row + 1;
        column = element.Column - 1;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row;
        column = element.Column - 1;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        row = element.Row - 1;
        column = element.Column - 1;
        if (!OutOfRange(row, column))
        {
            elements.Add(m_elements[row][column]);
        }

        return elements;
    }

    private void AddAroundMineCount(UIElement2 element)
    {
        var elements =   GetNearElements(element);

        foreach (var ele in elements)
        {
            ele.AddNearMineCount();
        }
    }

    private bool OutOfRange(int row, int column)
    {
        // True for any position outside [0, m_row) × [0, m_column).
        return row < 0 || column < 0 || row >= m_row || column >= m_column;
    }

    //取周围被标记的数量
    public int GetMarkedElementCount(UIElement2 element)
    {
        // Counts neighbours in the Mark state, whether or not they are mines.
        int count = 0;

        List<UIElement2> elements = GetNearElements(element);
        foreach (var ele in elements)
        {
            if (ele.State == ElementState.Mark)
            {
                count++;
            }
        }

        return count;
    }

    public void UncoverNearElement(UIElement2 element)
    {
        // The coroutine waits for the next fixed update before revealing the neighbours, so
        // nothing is shown during this call.
        StartCoroutine(PlayUncoverNearElement(element));
    }


    private IEnumerator PlayUncoverNearElement(UIElement2 element)
    {
        yield return new WaitForFixedUpdate();
        var nears = GetNearElements(element);

        foreach (var ele in nears)
        {
            ele.ShowVisied();
        }
    }

    #endregion

    public bool IsAllMineMarked()
    {
        // Returns false as soon as a mine is unmarked or a non-mine is marked, so it is true only
        // when the marks match the mines exactly. The first test uses membership in m_mineElements
        // and the second uses isMine.
        foreach (UIElement2[] eles in m_elements)
        {
            foreach (UIElement2 ele in eles)
            {
                if (m_mineElements.Contains(ele) && !ele.IsMarked())
                {
                    return false;
                }

                if (!ele.isMine && ele.IsMarked())
                {
                    return false;
                }
            }
        }

        return true;
    }

    public bool IsAllUncover()
    {
        // True when every non-mine cell reports IsVisited. Unlike IsWin, this check makes no
        // separate allowance for the Empty state.
        foreach (UIElement2[] eles in m_elements)
        {
            foreach (UIElement2 ele in eles)
            {
                if (!ele.isMine && !ele.IsVisited())
                {
                    return false;
                }
            }
        }

        return true;
    }

    #endregion

    public bool IsAllMinesTriggered()
    {
        // True when no mine is still in the Init state; a mine in any other state counts here.
        foreach (var item in m_mineElements)
        {
            if (item.State == ElementState.Init)
            {
                return false;
            }
        }

        return true;
    }

    public void ShowAllMines(bool isWin)
    {
        ShowMineScanLine();
    }

    public void ShowMineScanLine()
    {
        // The line spans the grid's width. It tweens from half a cell above half the grid height
        // down to minus half the height, using integer division: 10 rows of 60 run from y=330 to
        // y=-300. When the tween ends, it calls OnFinished on this object by name.
        var size = m_elementPrefab.GetComponentInChildren<UISprite>().width;

        var height = size * m_row /2;
        var width = m_column * size;
        m_mineScanLine.width = width;

        var anim = m_mineScanLine.GetComponent<TweenPosition>();

        anim.from = new Vector3(0,height+ size/2f,0);
        anim.to = new Vector3(0,-height,0);

        anim.eventReceiver = gameObject;
        anim.callWhenFinished = "OnFinished";

        anim.ResetToBeginning();
        anim.PlayForward();
        m_mineScanLine.gameObject.SetActive(true);
    }

    private void OnFinished()
    {
        // Hides the scan line and tells the balance battle state that the mine display has
        // finished.
        m_mineScanLine.gameObject.SetActive(false);
        LevelBalanceState stat = (LevelBalanceState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Balance);
        stat.OnFinishedShowMines();
    }

    private IEnumerator PlayShowAllMines(bool isWin)
    {
        // The delay is the total duration divided by the untriggered mines, capped at 0.2 seconds:
        // 3 seconds over 10 mines gives 0.3, which becomes 0.2. Untriggered mines are revealed one
        // per delay in list order, and then the balance state is notified, just as OnFinished
        // does.
        float showDelay = m_showMineDuration / LeftMineCount;
        var minesByRow = new Dictionary<int, List<UIElement2>>();
        foreach (var item in m_mineElements)
        {
            if (!minesByRow.ContainsKey(item.Row))
            {
                minesByRow.Add(item.Row,new List<UIElement2>());
            }

            minesByRow[item.Row].Add(item);
        }

        showDelay = Mathf.Min(showDelay,0.2f);

                for (int i = 0; i < m_mineElements.Count; i++)
                {
                    if (m_mineElements[i].isTriggered)
                    {
                        continue;
                    }

                    m_mineElements[i].ShowLeftMine(isWin);
                    yield return new WaitForSeconds(showDelay);
                }

        LevelBalanceState stat = (LevelBalanceState)LevelBattleStateSys.Instance.GetBattleState(BattleStateID.Balance);
        stat.OnFinishedShowMines();
    }

    #region 拖拉地图

    public void DragBorad(Vector2 detla)
    {
        // Clamps the delta per axis, scales it, and moves only if the target stays within plus or
        // minus half the grid's width and height. Otherwise the whole move is dropped rather than
        // clipped. For example, 20 columns of Size 60 give a half width of 600.
        float x = Mathf.Clamp(detla.x, -m_detlaClamp, m_detlaClamp);
        float y = Mathf.Clamp(detla.y, -m_detlaClamp, m_detlaClamp);


        float halfWidth = m_column * m_elementPrefab.Size / 2f;
        float halfHeight = m_row * m_elementPrefab.Size / 2f;
        Vector3 target = m_uiObj.transform.localPosition + new Vector3(x * m_translateSpeed, y * m_translateSpeed, 0);

        if ((target.x <= halfWidth && target.x >= -halfWidth)
            && (target.y <= halfHeight && target.y >= -halfHeight))
        {
            m_uiObj.transform.localPosition = target;
        }
    }

    public void GameStart()
    {
        // Turns on every cell's box collider, so the cells receive clicks only after this call.
        foreach (UIElement2[] eles in m_elements)
        {
            foreach (var ele in eles)
            {
                ele.GetComponent<BoxCollider>().enabled=true;
            }
        }
    }

    public void PlayCreateBroadAnim()
    {
        // The effect starts from the corner cell, and the grid is put back at the origin.
        m_elements[0][0].PlayCreateEffect();
        m_elementGrid.transform.localPosition = Vector3.zero;
    }

    public void PlayExplosionEffect()
    {
        m_explosion_tp.PlayForward();
    }

    private Action m_explosion_action;
    /// <summary>
    /// Runs the stored callback if one is set, then rewinds the explosion tween so
    /// PlayExplosionEffect can play it from the start again.
    /// </summary>
    private void AfterPlayingExplosion()
    {
        if (m_explosion_action != null)
        {
            m_explosion_action();
        }
        m_explosion_tp.ResetToBeginning();
    }

    public bool IsWin()
    {
        // True when each non-mine cell is Visited or Empty; mines and marks are not checked.
        foreach (UIElement2[] eles in m_elements)
        {
            foreach (UIElement2 ele in eles)
            {
                if (!ele.isMine && ele.State != ElementState.Visited && ele.State  != ElementState.Empty)
                {
                    return false;
                }
            }
        }

        return true;
    }


    public void PlayClosingEffect()
    {
        m_elements[0][0].PlayClosingEffect();
    }
    #endregion
}
