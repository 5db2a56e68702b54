/// <summary>
/// A minesweeper cell: it keeps its grid position, whether it holds a mine, how many neighbouring
/// mines it has, and a display state that starts at Cover. OnUncover and OnTriggered set Visited
/// and Triggered outright, while OnMark toggles a flag.
/// </summary>
public class Element{
    public int Row { get; private set; }
    public int Column { get; private set; }
    public int MineCount { get; private set; }
    public ElementState State { get; private set; }
    public bool isMine { get; private set; }

    public Element(int row , int column)
    {
        this.Row = row;
        this.Column = column;
        this.MineCount = 0;
        this.isMine = false;
        this.State = ElementState.Cover;
    }

    public void SetMine()
    {
        this.isMine = true;
    }

    public void AddNearMineCount()
    {
        this.MineCount++;
    }

    /// <summary>
    /// 触发格子点击事件
    /// </summary>
    public void OnUncover()
    {
        this.State = ElementState.Visited;
    }

    /// <summary>
    /// 触发格子标记事件
    /// </summary>
    public void OnMark()
    {
        if (this.State == ElementState.Triggered || this.State == ElementState.Visited)
        {
            return;
        }
        // Toggle: Mark goes back to Cover, and any other state that reaches this line becomes
        // Mark.
        this.State = (this.State == ElementState.Mark) ? ElementState.Cover : ElementState.Mark;
    }

    /// <summary>
    /// 触发展示事件
    /// </summary>
    public void OnTriggered()
    {
        this.State = ElementState.Triggered;
    }

}
