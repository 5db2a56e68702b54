/// <summary>
/// One frame's Workflow result: whether progress advanced, its fraction, and whether a period
/// finished; Reset clears every field.
/// </summary>
public class ResourcesBuildingUpdateRes
{
    public bool m_updateProgress;

    public float m_progress;

    public bool m_hasProduction;

    public bool m_workflowFinish;

    public void Reset()
    {
        this.m_updateProgress = false;
        this.m_progress = 0f;
        this.m_hasProduction = false;
        this.m_workflowFinish = false;
    }
}
