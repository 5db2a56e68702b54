/*
 * Makes a circular scroll item for NGUI. It caches its UIPanel, forwards clicks to the base item
 * handler, and maps the depth curve value onto the panel depth.
 */
using UnityEngine;

public class MyNGUICirculatoryItem : CirculatoryItem
{
    public UIPanel m_uiPanel;

    protected override void OnAwake()
    {
        m_uiPanel = GetComponent<UIPanel>();

        UIEventListener.Get(this.gameObject).onClick = OnClickNGUIItem;
    }
    
    void OnClickNGUIItem(GameObject obj)
    {
        OnClickEnhanceItem();
    }
    
    // 子类可自行拟定在此函数中，修改该任务的UI层级、 透明度、缩放等，以实现动态效果
    // 备注： 拿任务列表做例子时，只有当前面板需要显示最外圈的列表时才需要去动态修改ui层级
    protected override void SetItemDepth(float depthCurveValue, int depthFactor, float itemCount)
    {
        // NGUI 只有当depth发生改变时才触发SortWidgets 函数
        if (m_uiPanel.depth != (int) Mathf.Abs(depthCurveValue * depthFactor))
        {
            // The depth is the absolute value of curve times factor, truncated. For example, 0.75
            // × 10 = 7.5 gives depth 7, and -0.3 × 10 gives 3.
            m_uiPanel.depth = (int) Mathf.Abs(depthCurveValue * depthFactor);
        }
    }

    /// <summary>
    /// The only effect here is to fetch the panel again if it is still missing; the selection state
    /// itself is not used.
    /// </summary>
    public override void SetSelectState(bool isCenter)
    {
        if (m_uiPanel == null)
        {
            m_uiPanel = this.GetComponent<UIPanel>();
        }
    }

    public override void OnClickEnhanceItem()
    {
        base.OnClickEnhanceItem();
    }
}
