/*
 * Demo for a current/max label: the reduce button sets random values and the reset button sets 95
 * of 100.
 */
using UnityEngine;

public class DemoCurMaxLabel : MonoBehaviour
{

    public DaldanexLabelCurMax m_curMaxLabel;
    public UIButton m_add;
    public UIButton m_reduce;
    public UIButton m_reset;

    void Start()
    {
        UIEventListener.Get(m_reduce.gameObject).onClick = (x) =>
        {
            Random();
        };

        UIEventListener.Get(m_reset.gameObject).onClick = (x) =>
        {
            Reset();
        };
    }

    //初始化
    void Reset()
    {
        m_curMaxLabel.CurValue = 95;
        m_curMaxLabel.MaxValue = 100;
    }

    //随机设置
    void Random()
    {
        // Next excludes its upper bound, so current is 0 to 998 and max is 1 to 998, and current
        // may exceed max.
        System.Random random = new System.Random();
        int aa = random.Next(0, 999);
        int bb = random.Next(1, 999);
        m_curMaxLabel.CurValue = aa;
        m_curMaxLabel.MaxValue = bb;
    }
}
