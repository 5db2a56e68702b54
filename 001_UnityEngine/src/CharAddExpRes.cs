/// <summary>
/// Result of an experience gain: whether the level rose, and the levels before and after it.
/// </summary>
public class CharAddExpRes
{
    public bool m_upgrade;
    public int m_preLevel, m_curLevel;

    public void Reset()
    {
        m_upgrade = false;
        m_preLevel = m_curLevel = 0;
    }
}
