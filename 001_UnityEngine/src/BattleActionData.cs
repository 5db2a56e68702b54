using System.Collections.Generic;

/// <summary>
/// The player's actions in one level, for the level record: every click, every try (click or
/// mark), every successful uncover, and how many cells each uncover opened.
/// </summary>
public class BattleActionData
{
    public int m_totalClick;
    public int m_totalAction;
    public int m_trueClicks;
    public List<int> m_autoUncover = new List<int>();

    public void UpdateTotalClick()
    {
        m_totalClick++;
    }

    public void UpdateTotalAction()
    {
        m_totalAction++;
    }

    public void UpdateTrueClickCount()
    {
        m_trueClicks++;
    }

    public void UpdateAutoUncover(int count)
    {
        m_autoUncover.Add(count);
    }
}
