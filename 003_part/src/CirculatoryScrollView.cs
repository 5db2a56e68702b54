using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Main Logic For the Circulatory ScrollView
/// 
///                       / Change UI item scale by animation curve
///                       / Sort ui item by position value
///                       / Change UI item depth by animation curve
///                       
///                       # eg,five item#
///                       
///                  1----------2----------3----------4----------5   The horizontal line's  length is total horizontal witdh
///                                       ^ index 3 item equal center key frame of curve,so item index 3 must be show top item depth
/// 
///                       ----------------* * * * *--------------   The Curve(*)  Circulatory
/// 
///             ------*-----------*----------*----------*--------   The depth Curve(*)
///                            ^ depth suit center index
///                  
/// </summary>
public class CirculatoryScrollView : MonoBehaviour
{
    /// <summary>
    /// dowm factor value 
    /// </summary>
    private float dFactor = 0.2f;

    /// <summary>
    /// 中心偏移索引(相对于列表)
    /// </summary>
    private int mCenterIndex;

    /// <summary>
    /// The Start center index
    /// </summary>
    [Tooltip("The Start center index")]
    public int startCenterIndex;

    /// <summary>
    /// The time of lerp
    /// </summary>
    private float mCurrentDuration;

    /// <summary>
    /// The scale curve
    /// </summary>
    public AnimationCurve scaleCurve;

    /// <summary>
    /// The position curve
    /// </summary>
    public AnimationCurve positionCurve;

    /// <summary>
    /// The depth curve
    /// </summary>
    public AnimationCurve depthCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));

    /// <summary>
    /// The cell width
    /// </summary>
    public float cellWidth = 10f;

    /// <summary>
    /// 总的横向宽度
    /// </summary>
    private float totalHorizontalWidth = 500f;

    /// <summary>
    /// 相对于左上角的像素坐标
    /// </summary>
    public float yFixedPositionValue = 46f;

    /// <summary>
    /// 补间时间
    /// </summary>
    public float lerpDuration = 0.2f;

    /// <summary>
    /// 当前中心对象
    /// </summary>
    public CirculatoryItem curCenterItem;

    /// <summary>
    /// 是否使用补间动画,false的话不使用动画直接显示
    /// </summary>
    public bool enableLerpTween = true;

    /// <summary>
    /// 原来横向值
    /// </summary>
    private float originHorizontalValue = 0.1f;

    /// <summary>
    /// 当前横向值
    /// </summary>
    public float curHorizontalValue = 0.5f;

    /// <summary>
    /// 之前中心对象
    /// </summary>
    private CirculatoryItem preCenterItem;

    /// <summary>
    /// 是否可以切换中心对象
    /// </summary>
    private bool canChangeItem = true;

    /// <summary>
    /// Y向区域
    /// </summary>
    private int depthFactor = 50;

    /// <summary>
    /// 当前中心CirculatoryItem 对象列表
    /// </summary>
    public  List<CirculatoryItem> listEnhanceItems;

    /// <summary>
    /// Sorted position CirculatoryItem list
    /// </summary>
    private List<CirculatoryItem> listSortedItems = new List<CirculatoryItem>();

    /// <summary>
    /// 滑动灵敏度
    /// </summary>
    public float factor = 0.001f;

    /// <summary>
    /// Only NGUIAndWorldInput gets drag components, in both SetInfo and EnableDrag. UGUIInput adds
    /// nothing here.
    /// </summary>
    public enum InputSystemType
    {
        NGUIAndWorldInput,
        UGUIInput
    }

    /// <summary>
    /// Input system type
    /// 
    /// 目前支持NGUI,UGUI输入系统
    /// </summary>
    public InputSystemType inputType;

    /// <summary>
    /// Camera for drag ray cast
    /// </summary>
    [Tooltip("Camera for drag ray cast")]
    public Camera sourceCamera;

    /// <summary>
    /// 使用层级过滤点击,需要和NGUI的层级对应
    /// </summary>
    CirculatoryScrollViewDragController dragController;
    public void EnableDrag(bool isEnabled)
    {
        if (isEnabled)
        {
            if (inputType == InputSystemType.NGUIAndWorldInput)
            {
                // Without a camera, drag stays off. The error is logged and no controller is
                // added.
                if (sourceCamera == null)
                {
                    Debug.LogError("## Source Camera for drag scroll view is null ##");
                    return;
                }

                if (dragController == null)
                {
                    dragController = this.gameObject.AddComponent<CirculatoryScrollViewDragController>();
                }

                dragController.enabled = true;
                // A layer named "UI" must exist. Otherwise NameToLayer returns -1 and the shift
                // sets bit 31 instead.
                dragController.SetTargetCameraAndMask(sourceCamera, 1 << LayerMask.NameToLayer("UI"));
            }
        }
        else
        {
            if (dragController != null)
            {
                // The controller is disabled, not destroyed, so enabling drag again reuses it.
                dragController.enabled = false;
            }
        }
    }

    /// <summary>
    /// 单例
    /// </summary>
    private static CirculatoryScrollView instance;

    /// <summary>
    /// Get CirculatoryScrollView instance
    /// </summary>
    public static CirculatoryScrollView GetInstance
    {
        // Null until some view's Awake has run. The last view to wake replaces any earlier one.
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// set instance on awake
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Init and build the scroll view
    /// </summary>
    /// <param name="listEnhanceItems"> CirculatoryItem list</param>
    public void SetInfo(List<CirculatoryItem> listEnhanceItems)
    {
        this.listEnhanceItems = listEnhanceItems;
        this.canChangeItem = true;

        int count = listEnhanceItems.Count;

        // Width of one step on the 0..1 curve, rounded to four decimals. For example, 5 items give
        // 0.2 and 3 items give 0.3333. The list must not be empty.
        dFactor = Mathf.RoundToInt((1.0f / (float)count) * 10000) * 0.0001f;

        // Odd counts take the middle item and even counts the lower of the two middles, e.g. 5 → 2
        // and 4 → 1.
        mCenterIndex = count / 2;
        if (count % 2 == 0)
        {
            mCenterIndex = (count / 2) - 1;
        }

        int curCenterIndex = 0;
        // i counts down while curCenterIndex counts up, so item i gets dFactor × (i − (count − 1 −
        // mCenterIndex)). With 5 items that is −0.4, −0.2, 0, 0.2, 0.4 for items 0 to 4.
        for (int i = count - 1; i >= 0; i--)
        {
            // CurveOffSetIndex equals the list index, which the left and right buttons step
            // through.
            listEnhanceItems[i].CurveOffSetIndex = i;
            listEnhanceItems[i].CenterOffSet = dFactor * (mCenterIndex - curCenterIndex);
            // Every item starts deselected. Only OnTweenOver marks the centre item.
            listEnhanceItems[i].SetSelectState(false);

            GameObject go = listEnhanceItems[i].gameObject;

            if (inputType == InputSystemType.NGUIAndWorldInput)
            {
                //Add dragUI script on root go
                DragCirculatoryView dragUI = go.GetComponent<DragCirculatoryView>();
                if (dragUI == null)
                {
                    dragUI = go.AddComponent<DragCirculatoryView>();
                }

                if (dragUI != null)
                {
                    dragUI.SetScrollView(this);
                }
            }

            curCenterIndex++;
        }

        // A start index out of range falls back to the middle item after logging.
        if (startCenterIndex < 0 || startCenterIndex >= count)
        {
            Debug.LogError("## startCenterIndex < 0 || startCenterIndex >= listEnhanceItems.Count  out of index ##");
            startCenterIndex = mCenterIndex;
        }

        // A separate copy, so sorting by position never changes the order of listEnhanceItems.
        this.listSortedItems = new List<CirculatoryItem>(this.listEnhanceItems.ToArray());
        // For example, cellWidth 10 with 5 items gives 50.
        this.totalHorizontalWidth = this.cellWidth * count;
        this.curCenterItem = listEnhanceItems[startCenterIndex];
        // An item's curve input is curHorizontalValue plus its CenterOffSet. This value puts the
        // start item at 0.5, the curve centre. An offset of 0.4 gives 0.1.
        this.curHorizontalValue = 0.5f - this.curCenterItem.CenterOffSet;
        // Snaps into place without a tween and selects the start item.
        LerpTweenToTarget(0, this.curHorizontalValue, false);
        EnableDrag(true);
    }

    /// <summary>
    /// 连续滚动到目标值
    /// </summary>
    /// <param name="originValue"></param>
    /// <param name="targetValue"></param>
    /// <param name="needTween"></param>
    private void LerpTweenToTarget(float originValue, float targetValue, bool needTween = false)
    {
        // Without a tween the items are placed at once. Callers must already have set
        // curHorizontalValue to targetValue, because this branch does not store it.
        if (needTween == false)
        {
            SortEnhanceItem();
            this.originHorizontalValue = targetValue;
            UpdateEnhanceScrollView(targetValue);
            OnTweenOver();
        }
        else
        {
            // The timer restarts at zero and Update drives the tween from here on.
            this.originHorizontalValue = originValue;
            this.curHorizontalValue = targetValue;
            this.mCurrentDuration = 0f;
        }
        // Also ends any tween still running when an immediate update arrives.
        enableLerpTween = needTween;
    }

    /// <summary>
    /// 强制关闭平滑过度
    /// </summary>
    public void DisableLerpTween()
    {
        enableLerpTween = false;
    }

    /// <summary>
    /// Lerp tween translate value
    /// </summary>
    /// <param name="fValue">horizontal value</param>
    public void UpdateEnhanceScrollView(float fValue)
    {
        for (int i = 0; i < listEnhanceItems.Count; i++)
        {
            CirculatoryItem item = listEnhanceItems[i];
            // Curve inputs leave 0..1 as the view turns. Each curve's wrap mode decides how they
            // map back.
            float xPositionValue = GetXPosValue(fValue, item.CenterOffSet);
            float scaleValue = GetScaleValue(fValue, item.CenterOffSet);
            // The default depth curve peaks at 1 at 0.5 and falls to 0 at both ends. It is scaled
            // by depthFactor 50.
            float depthCurveValue = this.depthCurve.Evaluate(fValue + item.CenterOffSet);
            item.UpdateScrollViewItems(xPositionValue, depthCurveValue, this.depthFactor, listEnhanceItems.Count, yFixedPositionValue, scaleValue);
        }
    }

    private void Update()
    {
        if (enableLerpTween)
        {
            TweenViewToTarget();
        }
    }

    /// <summary>
    /// Lerp tween to target
    /// </summary>
    private void TweenViewToTarget()
    {
        this.mCurrentDuration += Time.deltaTime;
        // The clamp keeps the lerp factor at or below 1, so the last frame lands exactly on the
        // target. lerpDuration must be above zero, or the factor becomes NaN.
        if (this.mCurrentDuration > lerpDuration)
        {
            this.mCurrentDuration = lerpDuration;
        }

        // For example, 0.1 s into a 0.2 s tween is halfway.
        float factor = this.mCurrentDuration / lerpDuration;
        var cHorizontalValue = Mathf.Lerp(originHorizontalValue, this.curHorizontalValue, factor);

        UpdateEnhanceScrollView(cHorizontalValue);

        // Only a finished tween unlocks item changes and updates the selection.
        if (this.mCurrentDuration >= lerpDuration)
        {
            this.canChangeItem = true;
            enableLerpTween = false;
            OnTweenOver();
        }
    }

    /// <summary>
    /// 滚动后选中合适的item
    /// </summary>
    private void OnTweenOver() 
    {
        // Deselect runs before select, so an unchanged centre item still ends up selected.
        if (preCenterItem != null)
        {
            preCenterItem.SetSelectState(false);
        }

        if (curCenterItem != null)
        {
            curCenterItem.SetSelectState(true);
        }
    }

    /// <summary>
    /// Get scale value
    /// </summary>
    /// <param name="sliderValue"></param>
    /// <param name="added"></param>
    private float GetScaleValue(float sliderValue, float added)
    {
        float value = scaleCurve.Evaluate(sliderValue + added);
        return value;
    }

    /// <summary>
    /// Get X position value
    /// </summary>
    /// <param name="sliderValue"></param>
    /// <param name="added"></param>
    /// <returns></returns>
    private float GetXPosValue(float sliderValue, float added)
    {
        float value = this.positionCurve.Evaluate(sliderValue + added) * totalHorizontalWidth;
        return value;
    }

    /// <summary>
    /// 获取从oldCenterItem 切换到 newCenterItem 的item单元数量
    /// 
    /// 此方法时根据2个item从列表移动到中心去计算的索引差值
    /// 然后取绝对值
    /// </summary>
    /// <param name="preCenterItem">old CirculatoryItem object</param>
    /// <param name="newCenterItem">new CirculatoryItem object</param>
    private int GetMoveCurveFactorCount(CirculatoryItem preCenterItem, CirculatoryItem newCenterItem)
    {
        // Sorting first makes RealIndex the item's current left-to-right rank on screen.
        SortEnhanceItem();

        // The number of steps between the two ranks, e.g. ranks 1 and 4 give 3.
        int count = Mathf.Abs(newCenterItem.RealIndex) - Mathf.Abs(preCenterItem.RealIndex);
        return Mathf.Abs(count);
    }

    /// <summary>
    /// 排序规则
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int SortPosition(CirculatoryItem a, CirculatoryItem b)
    {
        float posA = a.transform.localPosition.x;
        float posB = b.transform.localPosition.x;
        return posA.CompareTo(posB);
    }

    /// <summary>
    /// 将item按照位置排序
    /// </summary>
    private void SortEnhanceItem()
    {
        listSortedItems.Sort(SortPosition);

        // RealIndex 0 is the leftmost item by local x.
        for (int i = listSortedItems.Count - 1; i >= 0; i--)
        {
            listSortedItems[i].RealIndex = i;
        }
    }

    /// <summary>
    /// 点击需要选中的item
    /// </summary>
    /// <param name="selectItem"></param>
    public void SetHorizontalTargetItemIndex(CirculatoryItem selectItem)
    {
        // 默认的标记，用于平滑切换CirculatoryItem
        if (canChangeItem == false)
        {
            return;
        }

        // item相同不处理
        if (curCenterItem == selectItem)
        {
            return;
        }

        // Stays locked until TweenViewToTarget finishes, so clicks during the tween are ignored.
        canChangeItem = false;

        preCenterItem = curCenterItem;
        curCenterItem = selectItem;

        //以目前单元的曲线值（0.5f表示中心，已经设置成中心位置）
        //在+-0.5f是等价的，取0.5f是为了避免CirculatoryItem逆序（动画画矩形比较长）
        float value = this.positionCurve.Evaluate(0.5f) * totalHorizontalWidth;

        bool isLeftDir = false;// 按照左方向
        // An item right of the curve's centre point moves the view by negative steps. For example,
        // 2 ranks with dFactor 0.2 give −0.4.
        if (selectItem.transform.localPosition.x > value)
        {
            isLeftDir = true;
        }

        //获取平滑的位移阵列数量
        int count = GetMoveCurveFactorCount(preCenterItem, selectItem);

        float dValue = 0f; //用于平滑调整的位置值
        if (isLeftDir)//左方向
        {
            //dFactor 每个CirculatoryItem平均值索引（5个item,就是1/5）
            //count 移动的差值CirculatoryItem数量
            dValue = -dFactor * count;
        }
        else
        {
            dValue = dFactor * count;
        }
        // The tween starts from the current value. LerpTweenToTarget stores the target in
        // curHorizontalValue.
        float originValue = this.curHorizontalValue;
        LerpTweenToTarget(originValue, this.curHorizontalValue + dValue, true);
    }

    /// <summary>
    /// 右边旋转 开发测试用
    /// </summary>
    public void OnBtnRightClick()
    {
        // Ignored while a tween is running, like a direct click.
        if (canChangeItem == false)
        {
            return;
        }

        // Steps to the next item by list index and wraps from the last item to the first.
        int curCenterIndex = curCenterItem.CurveOffSetIndex + 1;
        if (curCenterIndex > listEnhanceItems.Count - 1)
        {
            curCenterIndex = 0;
        }

        CirculatoryItem clickItem = listEnhanceItems[curCenterIndex];
        SetHorizontalTargetItemIndex(clickItem);
    }

    /// <summary>
    /// 左边旋转 开发测试用
    /// </summary>
    public void OnBtnLeftClick()
    {
        if (canChangeItem == false)
        {
            return;
        }

        // Steps to the previous item and wraps from the first item to the last.
        int curCenterIndex = curCenterItem.CurveOffSetIndex - 1;
        if (curCenterIndex < 0)
        {
            curCenterIndex = listEnhanceItems.Count - 1;
        }

        CirculatoryItem clickItem = listEnhanceItems[curCenterIndex];
        SetHorizontalTargetItemIndex(clickItem);
    }

    /// <summary>
    /// 拖拽旋转
    /// </summary>
    /// <param name="delta"></param>
    public void OnDragEnhanceViewMove(Vector2 delta)
    {
        // A purely vertical drag changes nothing.
        if (Mathf.Abs(delta.x) > 0)
        {
            //增量
            curHorizontalValue += delta.x * this.factor;
            // Applied at once with no tween. For example, delta.x 100 × 0.001 moves the view 0.1
            // along the curve.
            LerpTweenToTarget(0f, curHorizontalValue, false);
        }
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    public void OnDragEnhanceViewEnd()
    {
        int finalCurveIndex = 0;
        // Fractional part with its sign kept, e.g. 1.3 → 0.3 and −1.3 → −0.3.
        float floatValue = curHorizontalValue - (int)curHorizontalValue;
        float tmostDistance = float.MaxValue;

        // ±0.5 with the same sign as the current value.
        float tempValue = 0.5f * ((curHorizontalValue < 0) ? -1 : 1);
        for (int i = 0; i < listEnhanceItems.Count; i++)
        {
            // Picks the item whose centred value, tempValue minus its offset, is closest in size
            // to the fraction. With offsets −0.4 to 0.4 and a value of 0.35, the item at offset
            // 0.2 wins because it is 0.05 away.
            float offsetValue = Mathf.Abs(Mathf.Abs(floatValue) - Mathf.Abs(tempValue - listEnhanceItems[i].CenterOffSet));
            if (offsetValue < tmostDistance)
            {
                finalCurveIndex = i;
                tmostDistance = offsetValue;
            }
        }

        this.originHorizontalValue = this.curHorizontalValue;
        // Keeps the whole-number part so the view settles within the same turn. The example above
        // gives 0 + 0.5 − 0.2 = 0.3.
        float finalHorizontalValue = (int)curHorizontalValue + (tempValue - listEnhanceItems[finalCurveIndex].CenterOffSet);

        preCenterItem = curCenterItem;
        curCenterItem = listEnhanceItems[finalCurveIndex];

        LerpTweenToTarget(originHorizontalValue, finalHorizontalValue, true);
        // Locked once the tween is set up and unlocked when it finishes.
        canChangeItem = false;
    }
}
