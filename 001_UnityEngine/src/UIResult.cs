/*
 * Drives the result panel. ShowResult stores a GameResult, opens the pop frame, and starts a
 * coroutine that rolls the score label up to the TotalScore entry. It also shows each UIResultInfo
 * whose type matches an entry. m_lastScore keeps where the roll stopped, so OnHided and
 * ResetLastScore decide whether the next roll starts from the old total or from 0.
 */
using System.Collections;
using UnityEngine;

public class UIResult : MonoBehaviour
{
    public DaldanexPopFrameSimple m_popFrame;
    public DaldanexLabel m_title;

    public GameObject m_score;
    public UILabel m_scoreLabel;

    public UIResultInfo[] m_uiResultInfos;

    public float m_duration;
    public float m_rollingDuration;

    int m_lastScore;
    int m_targetScore;

    GameResult m_gameResult;
   
    public void SetTitle(string titleStr)
    {
        m_title.Text = titleStr;
    }

    public void ShowResult(GameResult gameResult)
    {
        m_gameResult = gameResult;

        Show();
    }

    void Show()
    {
        m_popFrame.Show();

        m_score.gameObject.SetActive(true);

        if (m_gameResult!=null)   
        {            
            foreach (var successInfo in m_gameResult.m_successInfos)
            {
                if (successInfo.m_infoType== ResultType.TotalScore)
                {
                    // A value that does not parse sets the target to 0; only the first TotalScore
                    // entry starts the roll.
                    int.TryParse(successInfo.m_value, out m_targetScore);
                    StartCoroutine("JumpingLastScore");
                    break;
                }               
            }

            foreach (var uiRet in m_uiResultInfos)
            {
                // Every matching entry is written to the info slot, so with duplicate types the
                // last one wins.
                foreach (var successInfo in m_gameResult.m_successInfos)
                {
                    if (successInfo.m_infoType == uiRet.m_resultType)
                    {
                        uiRet.SetDate(successInfo);
                        uiRet.Show();
                    }
                }
            }
        }
    }
    
    public void ResetLastScore()
    {
        m_lastScore = 0;
        m_targetScore = 0;
        m_scoreLabel.text = m_targetScore.ToString();
    }

    public void OnHided()
    {
        m_popFrame.Hide();

        m_gameResult = null;

        foreach (var uiRet in m_uiResultInfos)
        {
            uiRet.Hide();
        }

        // Jumps straight to the target and stops the coroutine, so a roll cut short by hiding
        // still leaves the final total.
        m_lastScore = m_targetScore;
        m_scoreLabel.text = m_targetScore.ToString();
        m_score.gameObject.SetActive(false);

        StopCoroutine("JumpingLastScore");
    }

    IEnumerator JumpingLastScore()
    {    
        int diff = m_targetScore - m_lastScore;
        if (diff!=0)
        {
            // Steps the score over m_duration / m_rollingDuration ticks, at least 1 point per
            // tick. For example, a jump of 100 with m_duration 1 and m_rollingDuration 0.05 gives
            // 20 ticks of 5 points, each 0.05 s apart. The loop only counts upward, so a target
            // below the last score leaves the label unchanged.
            float speed = (float)(diff / (m_duration / m_rollingDuration));
            speed = Mathf.Max(speed, 1);
            while (m_lastScore < m_targetScore)
            {         
                int score = Mathf.RoundToInt(m_lastScore + speed);
                score = Mathf.Min(score, m_targetScore);
                m_scoreLabel.text = score.ToString();

                m_lastScore = score;
                yield return new WaitForSeconds(m_rollingDuration);
            }
        }
        else
        {
            m_scoreLabel.text = m_targetScore.ToString();
            m_lastScore = m_targetScore;  
        }

        Debugger.Log("[tovel] 结算总积分 {0}", m_scoreLabel.text);
    }
}
