/*
 * Tracks a counted collectable against an optional target and shows it on a label. UpdateCount
 * adds to the running total and can play a tween. It then rewrites the text as "current/need", or
 * as just "current" when the target is zero, and recolours the label by one of two rules chosen by
 * isStepUpdate. Reset zeroes the total, then refreshes the text and colour through the same path.
 */
using UnityEngine;

public class GetCollectableData
{
    public int m_needCount;
    public int m_currentCount;       //获得的物品的数量
    public DaldanexLabel m_text;            //显示在物品下方的Label文本
    public UITweener m_tweener;              //物品上方的Label的动画

    private DaldanexLabel m_label;

    /// <summary>
    /// count is added to the total, not set as the new total. With m_needCount 5 and m_currentCount
    /// 3, a call with 2 shows "5/5", and UpdateLabelColor switches to the completed colour.
    /// </summary>
    public void UpdateCount(int count, bool playTween, bool isStepUpdate = false)
    {
        m_currentCount += count;

        if (playTween && m_tweener != null)
        {
            m_tweener.PlayForward();
        }

        if (m_text != null)
        {
            if (m_needCount != 0)
            {
                m_text.Text = m_currentCount.ToString() + "/" + m_needCount.ToString();
            }
            else
            {
                m_text.Text = m_currentCount.ToString(); 
            }
        }
        if (!isStepUpdate)
        {
            UpdateLabelColor(); 
        }
        else
        {
            UpdateStepsCountColor(); 
        }
    }

    public void Reset()
    {
         m_currentCount = 0;
         // Adding zero leaves the total unchanged, so this only redraws the text and applies the
         // normal colour rule.
         UpdateCount(m_currentCount, false, false);   
    }

    /// <summary>
    /// Only an exact match counts, so overshooting the target, such as 6 of 5, returns false.
    /// </summary>
    public bool Compeleted()
    {
       return m_needCount == m_currentCount;    
    }


    void UpdateLabelColor()
    {
        if (m_text == null)
        {
            return; 
        }
        if (m_label == null)
        {
            m_label = m_text.GetComponent<DaldanexLabel>(); 
        }
        // A zero target never gets the completed colour, since 0 of 0 would otherwise match.
        if (m_currentCount == m_needCount && m_needCount != 0)
	    {
            m_label.SetFontColor(new Color32(113, 255, 70,255));
            return; 
		}
	    m_label.SetFontColor(new Color32(255, 236,185,255));
    }

    public void UpdateStepsCountColor()
    {
        if (m_text == null)
        {
            return; 
        }
        if (m_label == null)
        {
            m_label = m_text.GetComponent<DaldanexLabel>(); 
        }
        // The label turns red only when a positive target is exceeded, such as 6 of 5. Reaching
        // the target exactly keeps the default colour.
        if (m_needCount < m_currentCount && m_needCount > 0)
        {
            m_label.SetFontColor(Color.red); 
            return; 
        } 
        m_label.SetFontColor(new Color32(255, 236, 185, 255));
    }
}
