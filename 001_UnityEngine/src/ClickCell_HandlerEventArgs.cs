/// <summary>
/// Carries the clicked cell position in a ClickCell game event.
/// </summary>
public class ClickCell_HandlerEventArgs : GameEvent
{
    public CellPosition m_pos;

    public ClickCell_HandlerEventArgs(CellPosition pos) : base(EEventType.ClickCell)
    {
        m_pos = pos;
    }
}
