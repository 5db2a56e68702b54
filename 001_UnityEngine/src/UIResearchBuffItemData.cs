/// <summary>
/// Holds the two display strings for a research buff row: the current description and the
/// next-level change.
/// </summary>
public class UIResearchBuffItemData
{
    public string m_desc;
    public string m_nextLevel;
    public UIResearchBuffItemData(string desc, string nextLevel)
    {
        m_desc = desc;
        m_nextLevel = nextLevel;
    }
}
