/*
 * Holds result data and shows one result row. SuccessInfo pairs an optional title with a value and
 * a ResultType, and GameResult carries a list of them plus a failure reason. UIResultInfo writes
 * one SuccessInfo into its two labels and plays or rewinds its child tweens.
 */
using System.Collections.Generic;
using UnityEngine;


public struct SuccessInfo
{
    public string m_title;
    public string m_value;
    public ResultType m_infoType;
    /// <summary>
    /// The two-argument form sets the title to an empty string rather than null.
    /// </summary>
    public SuccessInfo(string value, ResultType infoType)
    {
        m_title = string.Empty;
        m_value = value;
        m_infoType = infoType;
    }
    public SuccessInfo(string title, string value, ResultType infoType)
    {
        m_title = title;
        m_value = value;
        m_infoType = infoType;
    }
}
public class GameResult
{
    public enum Result
    {
        Win,
        Fail,
        Exit
    }
    public List<SuccessInfo> m_successInfos;
    public FailedReason m_failedReason;
    public GameResult(List<SuccessInfo> successInfos)
    {
        m_successInfos = successInfos;
    }
}

public class UIResultInfo: MonoBehaviour
{
    public DaldanexLabel m_title;
    public DaldanexLabel m_value;

    public ResultType m_resultType;
    public UITweener[] m_tweens;

    void Awake()
    {
        // Child tweens are gathered and rewound on wake, so the row stays at its first frame until
        // Show plays it.
        m_tweens = GetComponentsInChildren<UITweener>();
        Hide();
    }
    public void SetDate(SuccessInfo gameResult)
    {
        // Both strings must be non-null, since ToString is called on them; a default SuccessInfo
        // has null fields.
        m_title.Text = gameResult.m_title.ToString();
        m_value.Text = gameResult.m_value.ToString();
    }

    public void Show()
    {
        foreach(UITweener t in m_tweens)
        {
            t.ResetToBeginning();
            t.PlayForward();
        }
    }

    public void Hide()
    {
        foreach (UITweener t in m_tweens)
        {
            t.ResetToBeginning();
        }
    }

}
