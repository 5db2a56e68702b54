/// <summary>
/// Holds a cell position; it derives from no event base class.
/// </summary>
public class Teacher_ClickFactoryHarvest_HandlerEventArgs
{
    public CellPosition m_pos;

    public Teacher_ClickFactoryHarvest_HandlerEventArgs(CellPosition pos)
    {
        m_pos = pos;
    }
}
