/*
 * A circulatory scroll-view item backed by a child DaldanexIcon: a click on the item forwards to
 * OnClickEnhanceItem, the center item's icon background turns white and others gray, and depth
 * goes to the icon's UIPanel.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

public class DemoCirculatoryItem : CirculatoryItem
{
    private DaldanexIcon m_icon;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_icon = this.GetComponentInChildren<DaldanexIcon>();
        UIEventListener.Get(this.gameObject).onClick = OnClickNGUIItem;
    }

    void OnClickNGUIItem(GameObject obj)
    {
        OnClickEnhanceItem();
    }

    public override void SetSelectState(bool isCenter)
    {
        base.SetSelectState(isCenter);
        if (isCenter)
        {
            m_icon.m_bgSpr.color = Color.white;
        }
        else
        {
            m_icon.m_bgSpr.color = Color.gray;
        }
    }

    protected override void SetItemDepth(float depthCurveValue, int depthFactor, float itemCount)
    {
        // Depth is the absolute curve value times depthFactor, truncated: curve 0.5 with factor 50
        // gives 25. It is written only when it differs.
        if (m_icon.GetComponent<UIPanel>().depth != (int)Mathf.Abs(depthCurveValue * depthFactor))
        {
            m_icon.GetComponent<UIPanel>().depth = (int)Mathf.Abs(depthCurveValue * depthFactor);
        }
    }

    public override void OnClickEnhanceItem()
    {
        base.OnClickEnhanceItem();
    }

    public override void SetData(IList datas, int index)
    {
        base.SetData(datas, index);
        // Each data element must be a boxed int or the cast throws.
        int idx = (int)datas[index];
        m_icon.Count = idx;
    }
}
