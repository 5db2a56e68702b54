/*
 * Carries a finished level's result to the win handlers. It holds the level ID fixed at
 * construction, the stars earned (zero until set) and the per-condition progress, which starts as
 * an empty list.
 */
using UnityEngine;
using System.Collections.Generic; 

public class LevelSuccessInfo
{
    public int LevelID { get; private set; }

    public int Stars { get; private set; }

    public List<SuccessConditionInfo> SuccessCondition { get; private set; }

    public LevelSuccessInfo(int levelID)
    {
        LevelID = levelID;
        Stars = 0;
        SuccessCondition = new List<SuccessConditionInfo>();
    }

    public void SetGetStars(int star)
    {
        Stars = star;
    }

    /// <summary>
    /// Stores the given list reference, replacing the empty one.
    /// </summary>
    public void SetSuccessCondition(List<SuccessConditionInfo> conditionInfos)
    {
        SuccessCondition = conditionInfos;
    }
}

public class SuccessConditionInfo
{
    public int m_curCount;
    public int m_maxCount;
    public bool m_isFinished; 
    public int m_conditionID; //表格SUCCESS_CONDITION里的ID
}
