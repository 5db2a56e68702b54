/// <summary>
/// Base action with a priority fixed at construction and a status that starts at START. Subclasses
/// move the status through OnSwitchST and do their per-tick work in Update; IsFinished is true for
/// END, FAILED or SUCCESS. IActionManager sets the ID and calls Destroy when it removes an action
/// early.
/// </summary>
public class IAction
{
    private EActionST m_curStatus;

    public EActionST CurStatus
    {
        get { return m_curStatus; }
    }

    private int m_priority;

    public int Priority
    {
        get { return m_priority; }
    }

    private int m_id;

    public int ID
    {
        get { return m_id; }
        set{ m_id = value; }
    }

    public IAction(int priority)
    {
        m_priority = priority;
        m_curStatus = EActionST.START;
    }

    public bool IsFinished()
    {
        if(CurStatus == EActionST.END || CurStatus == EActionST.FAILED || CurStatus == EActionST.SUCCESS)
        {
            return true;
        }

        return false;
    }

    protected virtual void OnSwitchST(EActionST st)
    {
        m_curStatus = st;        
    }

    public virtual EActionST Update(float t)
    {
        return m_curStatus;
    }

    public virtual void Destroy()
    {

    }
}
