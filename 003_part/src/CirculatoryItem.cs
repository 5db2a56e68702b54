using System.Collections;
using UnityEngine;

/// <summary>
/// Base for the items of a CirculatoryScrollView. The view gives each item its offset on the
/// curves, places and scales it every update, and tells it when it becomes the centre item.
/// Subclasses set up in OnAwake and order themselves in SetItemDepth.
/// </summary>
public class CirculatoryItem : MonoBehaviour
{
    /// <summary>
    /// Offset of this item on the 0..1 curves from the view's current value.
    /// </summary>
    public float CenterOffSet { get; set; }

    /// <summary>
    /// Index of this item in the view's list, stepped through by the left and right buttons.
    /// </summary>
    public int CurveOffSetIndex { get; set; }

    /// <summary>
    /// Left-to-right rank of this item on screen, set when the view sorts its items.
    /// </summary>
    public int RealIndex { get; set; }

    void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }

    /// <summary>
    /// Puts the item at (xValue, yValue) with scale scaleValue and lets it set its depth.
    /// </summary>
    public void UpdateScrollViewItems(float xValue, float depthCurveValue, int depthFactor, float itemCount, float yValue, float scaleValue)
    {
        transform.localPosition = new Vector3(xValue, yValue, transform.localPosition.z);
        SetItemDepth(depthCurveValue, depthFactor, itemCount);
        transform.localScale = new Vector3(scaleValue, scaleValue, 1f);
    }

    protected virtual void SetItemDepth(float depthCurveValue, int depthFactor, float itemCount)
    {
    }

    public virtual void SetSelectState(bool isCenter)
    {
    }

    /// <summary>
    /// A click on the item scrolls the view to centre it.
    /// </summary>
    public virtual void OnClickEnhanceItem()
    {
        CirculatoryScrollView.GetInstance.SetHorizontalTargetItemIndex(this);
    }

    public virtual void SetData(IList datas, int index)
    {
    }
}
