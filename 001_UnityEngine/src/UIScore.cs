using UnityEngine;

/// <summary>
/// The score of the battle HUD: shows the running total; a gain or loss plays the tweens of the
/// score object.
/// </summary>
public class UIScore : UIBase
{
    public DaldanexLabel m_scoreLabel;

    public void AddScore(int addScore, int totalScore)
    {
        SetScore(totalScore, addScore != 0);
    }

    public void LoseScore(int totalScore)
    {
        SetScore(totalScore, true);
    }

    public void ResetScore()
    {
        SetScore(0, false);
    }

    public void SetScore(int totalScore, bool playEffect)
    {
        m_scoreLabel.Text = totalScore.ToString();
        if (playEffect)
        {
            foreach (UITweener t in m_uiObj.GetComponents<UITweener>())
            {
                t.ResetToBeginning();
                t.PlayForward();
            }
        }
    }
}
