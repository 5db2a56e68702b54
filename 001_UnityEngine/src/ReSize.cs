/*
 * Every frame, sets this widget's height to the summed heights of m_table's direct children, so an
 * enclosing grid sees the current size. Each child's height comes from its UIPanel, or else from
 * its UIWidget. With no children, the height falls back to the value captured in Awake.
 */
using UnityEngine;

/// <summary>
/// 插入GRID内部自动修改大小
/// </summary>
public class ReSize : MonoBehaviour
{
    const int m_space = 1;              //保留一个边距

    UIWidget m_uiWidget;
    [SerializeField]
    Transform m_table;

    public bool m_smooth = true;
    int m_constHeight;

    void Awake()
    {
        m_uiWidget = GetComponent<UIWidget>();
        m_constHeight = m_uiWidget.height;
    }

    //采用每一帧刷新布局的情形
    void Update()
    {
        Resize();        
    }

    public void Resize()
    {
        float height = 0;

        int count = 0;
        foreach (Transform tran in m_table)
        {
            UIPanel panel = tran.GetComponent<UIPanel>();
            if (panel != null)
            {
                height += tran.GetComponent<UIPanel>().height;
            }
            else
            {
                height += tran.GetComponent<UIWidget>().height;
            }
            count++;
        }
        height = count > 0 ? height : m_constHeight;
        height += (m_space);

        // The margin is added twice: children of 40 and 60 sum to 100, then 101, then floor(101 +
        // 0.5 + 1) = 102.
        m_uiWidget.height = count > 0 ? Mathf.FloorToInt(height + 0.5f + m_space) : m_constHeight;
    }
}
