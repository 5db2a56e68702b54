/*
 * Base for every draggable code block. It runs the NGUI drag lifecycle and keeps palette counts in
 * step through the source button and an optional collected-data counter. It also lets subclasses
 * turn placed blocks into runnable actions and answer entries. While dragging, OnDragDropMove
 * follows the mouse, finds the container and vertical slot under it, and has DragDropManager show
 * either an empty placeholder there or the garbage bin. On release the block is either recycled
 * and destroyed, or parented into the container with a depth one above it. Pressing and dragging
 * need both m_selfCanDrag and DragDropManager.m_canDrag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The UIPanel requirement guarantees that the GetComponent call in Awake finds a panel.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public abstract class UICountableDragItem : UIDragDropItem
{
    /// <summary>
    /// Palette button this block came from: recycling raises its count, and every release calls its
    /// OnDragEnd, so it must be assigned before the first release.
    /// </summary>
    [HideInInspector]
    public UIDragDropButton m_relativeButton;
    [HideInInspector]
    public bool m_selfCanDrag = true;
    /// <summary>
    /// Outline shown while pressed or dragged and turned red on error; its position and height also
    /// give the point used to find the drop slot.
    /// </summary>
    public UIWidget m_outLineBox;
    [SerializeField]
    private Animator m_lockAnim;
    [HideInInspector]
    public GetCollectableData m_actionCountData;

    /// <summary>
    /// Panel whose depth serves as the block's drawing depth and whose size sets the placeholder
    /// size and the scroll view update.
    /// </summary>
    private UIPanel m_uiPanel;

    protected override void Awake()
    {
        base.Awake();
        m_uiPanel = GetComponent<UIPanel>();

        // The lock overlay starts hidden; PlayLockAnim shows it.
        m_lockAnim.gameObject.SetActive(false);
    }

    //不可用控件的颜色变灰
    public virtual void PlayLockAnim()
    {
        // The overlay is activated first because GetComponentsInChildren skips inactive objects by
        // default. Every widget, including the overlay's own widgets, is then tinted with the
        // fixed colour, and labels are reset to white font.
        m_lockAnim.gameObject.SetActive(true);
        UIWidget[] UIWidgetArray = GetComponentsInChildren<UIWidget>();
        DaldanexLabel[] uiLabelArray = GetComponentsInChildren<DaldanexLabel>();
        if (UIWidgetArray != null)
        {
            for (int i = 0; i < UIWidgetArray.Length; i++)
            {
                UIWidgetArray[i].color = new Color32((byte)169, (byte)169, (byte)169, (byte)255);
            }
        }
        if (uiLabelArray != null)
        {
            for (int i = 0; i < uiLabelArray.Length; i++)
            {
                uiLabelArray[i].SetFontColor(Color.white);
            }
        }
        // Second pass sets the overlay's widgets back to white, since the first pass tinted them
        // as well, so the lock icon keeps its own colours.
        UIWidgetArray = m_lockAnim.GetComponentsInChildren<UIWidget>();
        if (UIWidgetArray != null)
        {
            for (int i = 0; i < UIWidgetArray.Length; i++)
            {
                UIWidgetArray[i].color = Color.white;
            }
        }
    }

    public void SetOutLineBoxVisiable(bool b)
    {
        m_outLineBox.gameObject.SetActive(b);
    }

    public void SetOutLineBoxError()
    {
        SetOutLineBoxVisiable(true);
        // Error state means the outline is visible and red; SetOutLineBoxNormal restores white
        // first and then hides it.
        m_outLineBox.color = Color.red;
    }

    public void SetOutLineBoxNormal()
    {
        m_outLineBox.color = Color.white;
        SetOutLineBoxVisiable(false);
    }

    protected override void OnPress(bool isPressed)
    {
        // When either drag flag is off the press is ignored completely, so neither base handling
        // nor the outline reacts.
        if (m_selfCanDrag && UnitySingleton<DragDropManager>.Instance.m_canDrag)
        {
            base.OnPress(isPressed);
            SetOutLineBoxVisiable(isPressed);
        }
    }

    /// <summary>
    /// Starts a drag in code without a physical press. It points the current NGUI touch at this
    /// object, so that later move and release events reach it, and sets the base pressed and
    /// dragging flags. It then does the same collider, outline and DragDropManager steps as
    /// OnDragStart.
    /// </summary>
    public void StartDrag()
    {
        if (UnitySingleton<DragDropManager>.Instance.m_canDrag)
        {
            mTouch = UICamera.currentTouch;
            mTouch.current = gameObject;
            mTouch.pressed = gameObject;
            mTouch.dragged = gameObject;
            mTouch.last = gameObject;
            mPressed = true;
            mDragging = true;

            // Start is invoked directly so its setup has run before OnDragDropStart.
            this.Start();
            SetOutLineBoxVisiable(true);
            OnDragDropStart();
            // Colliders stay off for the whole drag; EnableDragItem at the end of
            // OnDragDropRelease turns them back on.
            DisableDragItem();
            UnitySingleton<DragDropManager>.Instance.DisableClickMask();
            UnitySingleton<DragDropManager>.Instance.DisableUISelectionEffect();
            UnitySingleton<DragDropManager>.Instance.HideAllPanel();
        }
    }

    protected override void OnDragStart()
    {
        if (UnitySingleton<DragDropManager>.Instance.m_canDrag && m_selfCanDrag)
        {
            base.OnDragStart();
            DisableDragItem();
            SetOutLineBoxVisiable(true);
            UnitySingleton<DragDropManager>.Instance.DisableClickMask();
            UnitySingleton<DragDropManager>.Instance.DisableUISelectionEffect();
            UnitySingleton<DragDropManager>.Instance.HideAllPanel();
        }
    }

    /// <summary>
    /// Returns the container's reparentTarget when a probe point, in the container's local space,
    /// lies inside a vertical band, and null otherwise. For a UIRunListPanel the band is centred on
    /// its localPosition.y with half the sprite height either side. For any other container it runs
    /// from localPosition.y down by the sprite height plus 50; for example, y 0 with height 200
    /// gives the band from -250 to 0. When delta.y is negative the probe is the outline lowered by
    /// its height; otherwise it is the outline's own position.
    /// </summary>
    Transform CheckDragItemInContainer(Transform container ,Vector2 delta)
    {
        Transform reParentTarget = null;
        float checkYPoint1; // max y
        float checkYPoint2; // min y
        if (container.GetComponent<UIRunListPanel>() != null)
        {
            checkYPoint1 = container.localPosition.y + container.GetComponent<UISprite>().height / 2f;
            checkYPoint2 = container.localPosition.y - container.GetComponent<UISprite>().height / 2f;  // 突出范围
        }
        else
        {
            checkYPoint1 = container.localPosition.y;
            checkYPoint2 = container.localPosition.y - container.GetComponent<UISprite>().height - 50f;
        }

        if (delta.y < 0)
        {
            Vector3 testLocalPos = m_outLineBox.transform.localPosition;
            testLocalPos.y -= m_outLineBox.height;
            testLocalPos = m_outLineBox.transform.TransformPoint(testLocalPos);
            testLocalPos = container.InverseTransformPoint(testLocalPos);

            if (testLocalPos.y <= checkYPoint1 && testLocalPos.y >= checkYPoint2)
            {
                UIDragDropContainer tmp = container.GetComponent<UIDragDropContainer>();
                if (tmp != null)
                {
                    reParentTarget = tmp.reparentTarget;
                }
            }
        }
        else
        {
            Vector3 testLocalPos = m_outLineBox.transform.position;
            testLocalPos = container.InverseTransformPoint(testLocalPos);
            if (testLocalPos.y <= checkYPoint1 && testLocalPos.y >= checkYPoint2)
            {
                UIDragDropContainer tmp = container.GetComponent<UIDragDropContainer>();
                if (tmp != null)
                {
                    reParentTarget = tmp.reparentTarget;
                }
            }
        }
        return reParentTarget;
    }

    /// <summary>
    /// Starts false, so the bin is not shown while the pointer is still over this block at the
    /// start of a drag. It becomes true once a slot has been computed or the pointer is over
    /// anything else, and nothing here clears it again.
    /// </summary>
    bool needShowGarbageBin = false; // 必须在有效区域时才能显示垃圾桶
    private UIDragDropContainer m_container;
    /// <summary>
    /// Slot position in m_reparentTarget's space, with x and z zeroed and y capped at 0.
    /// </summary>
    private Vector3 m_localPos;
    /// <summary>
    /// Parent for the placeholder: the hovered container's reparentTarget, possibly replaced by a
    /// run-list sub-container whose band holds the probe.
    /// </summary>
    private Transform m_reparentTarget;
    protected override void OnDragDropMove(Vector2 delta)
    {
        // The depth is raised to 100 on every move, and the release sets it to the target panel's
        // depth plus one.
        SetDragItemDepth(100);
        // The block snaps to the mouse in world space; delta only decides which point of the
        // outline is probed.
        Vector3 v = UICamera.current.cachedCamera.ScreenToWorldPoint(Input.mousePosition);
        transform.position = v;

        if (needShowGarbageBin)
            UnitySingleton<DragDropManager>.Instance.ShowGarbageBin();

        GameObject ho = UICamera.hoveredObject;
        // Three outcomes follow. A container without a UIDragDropButton shows the placeholder, a
        // container holding one opens the bin, and no container hides both.
        m_container = ho ? NGUITools.FindInParents<UIDragDropContainer>(ho) : null;
        UIDragDropButton btn = null;
        if (m_container != null)
        {
            btn = m_container.GetComponentInChildren<UIDragDropButton>();
            if (btn == null)
            {
                // 无论从哪儿拖，都先置为容器，否则会找不到回收箱（此时回收箱在扩大容器里）
                m_reparentTarget = m_container.reparentTarget;
                // 检查是否在扩大容器内
                UIRunListPanel actioonRunList = NGUITools.FindInParents<UIRunListPanel>(ho);
                if (actioonRunList != null)
                {
                    UIDragDropContainer[] containers = actioonRunList.GetComponentsInChildren<UIDragDropContainer>();
                    Transform containerTransform;
                    foreach (var item in containers)
                    {
                        containerTransform = CheckDragItemInContainer(item.transform, delta);
                        if (containerTransform != null)
                        {
                            // Later matches overwrite earlier ones, so the last sub-container in
                            // hierarchy order whose band holds the probe wins.
                            m_reparentTarget = containerTransform;
                        }
                    }
                }
                //检查是否在指令区内

                {
                    // Moving down probes the outline lowered by its height, and moving up or
                    // standing still probes its position, the same choice CheckDragItemInContainer
                    // makes.
                    if (delta.y < 0)
                    {
                        // This moves the outline box's real local position down by its height, and
                        // puts it back once the slot position has been read.
                        Vector3 localPos = m_outLineBox.transform.localPosition;
                        Vector3 originalLocalPos = localPos;
                        localPos.y -= m_outLineBox.height;
                        m_outLineBox.transform.localPosition = localPos;
                        m_localPos = m_reparentTarget.InverseTransformPoint(m_outLineBox.transform.position);
                        m_outLineBox.transform.localPosition = originalLocalPos;
                    }
                    else
                    {
                        Vector3 pos = m_outLineBox.transform.position;
                        m_localPos = m_reparentTarget.InverseTransformPoint(pos);
                    }
                    // Only the vertical position picks the slot. For example, a probe 30 above the
                    // target's origin becomes y 0, and one 45 below stays at -45.
                    m_localPos.x = 0f;
                    m_localPos.z = 0f;
                    // y不限制是为了与getArea方法一致,getArea把y为0为界分成两个区域，用于控制运行时的行为指令
                    // parnetHight为0时即在运行行为指令的情况下，应分到上部的区域内
                    if (m_localPos.y >= 0f)
                    {
                        m_localPos.y = 0f;
                    }
                    // The placeholder takes this block's panel size, so it reserves the space the
                    // block will fill once dropped.
                    UnitySingleton<DragDropManager>.Instance.SetEmptyParent(m_localPos, m_reparentTarget, (int)m_uiPanel.width, (int)m_uiPanel.height);
                    UnitySingleton<DragDropManager>.Instance.CloseGarbageBin();
                    needShowGarbageBin = true;
                }
            }
            else
            {
                // Over a container holding a UIDragDropButton, releasing recycles the block, so
                // the placeholder is hidden and the bin is opened.
                UnitySingleton<DragDropManager>.Instance.SetEmptyBoxActiveFalse();
                UnitySingleton<DragDropManager>.Instance.OpenGarbageBin();
            }
        }
        else
        {
            UnitySingleton<DragDropManager>.Instance.SetEmptyBoxActiveFalse();
            UnitySingleton<DragDropManager>.Instance.CloseGarbageBin();
            // Over no container both are hidden, and the flag stays false only while the pointer
            // is still on this block itself.
            if(ho != gameObject)
                needShowGarbageBin = true;
        }
    }

    /// <summary>
    /// Returns this block to its palette: the source button's count goes up by one, the
    /// collected-data counter (if any) down by one, and the count text is refreshed. It does not
    /// destroy the object; OnDragDropRelease does that.
    /// </summary>
    public virtual void Recircle()
    {
        m_relativeButton.UpdateActionCount(1);
        if (m_actionCountData != null)
        {
            m_actionCountData.UpdateCount(-1, true, true);
        }
        m_relativeButton.ChangeCountText();
    }
    protected override void OnDragDropRelease(GameObject surface)
    {
        SetOutLineBoxVisiable(false);
        UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        UnitySingleton<DragDropManager>.Instance.HideGarbageBin();
        // Dropping on nothing or on a container holding a UIDragDropButton recycles the block,
        // plays the bin effect at its position and destroys it.
        if (container == null || container.GetComponentInChildren<UIDragDropButton>() != null)
        {
            Recircle();
            if (m_actionCountData != null)
            {
                m_actionCountData.UpdateCount(0, true, true);
            }
            m_relativeButton.ChangeCountText();
            UnitySingleton<DragDropManager>.Instance.ShowGarbageBinEffect(this.transform.position);
            // Unity's Destroy takes effect at the end of the frame, so the shared steps after this
            // branch still run on this object.
            Destroy(gameObject);
        }
        else
        {
            // 检查是否在扩大容器内
            UIRunListPanel actioonRunList = NGUITools.FindInParents<UIRunListPanel>(surface);
            if (actioonRunList != null)
            {
                UIDragDropContainer[] containers = actioonRunList.GetComponentsInChildren<UIDragDropContainer>();
                foreach (var item in containers)
                {
                    // With a zero delta the outline's position is probed. As in the move path, the
                    // last matching sub-container becomes both the container and the surface
                    // passed to the base release.
                    if (CheckDragItemInContainer(item.transform, new Vector2(0f, 0f)) != null)
                    {
                        container = item;
                        surface = container.gameObject;
                    }
                }
            }

            // The base NGUI release handles the reparenting onto the chosen surface.
            base.OnDragDropRelease(surface);
            
            // Depth becomes one above the enclosing panel, or one above the container's widget
            // when no panel is found. Nested blocks then follow one level deeper through the
            // SetDragItemDepth overrides.
            UIPanel p = NGUITools.FindInParents<UIPanel>(container.gameObject);
            if (p != null)
            {
                SetDragItemDepth(p.depth + 1);
            }
            else
            {
                UIWidget tmp = container.GetComponent<UIWidget>();
                if (tmp != null)
                    SetDragItemDepth(tmp.depth + 1);
            }
            m_reparentTarget = container.reparentTarget;
	    }
        // Steps shared by both outcomes: notify the button, hide the placeholder, let
        // DragDropManager recheck the placed items, restore colliders, and update the scroll view
        // with this block's panel height.
        m_relativeButton.OnDragEnd();
        UnitySingleton<DragDropManager>.Instance.SetEmptyBoxActiveFalse();
        UnitySingleton<DragDropManager>.Instance.CheckHasUIDragDropItem();
        EnableDragItem();
        float tmpHeight = transform.GetComponent<UIPanel>().height;
        UnitySingleton<DragDropManager>.Instance.UpdateScrollView(transform, tmpHeight);
    }

    /// <summary>
    /// Sets only this panel's depth; complex blocks override it to push their children one level
    /// deeper.
    /// </summary>
    public virtual void SetDragItemDepth(int depth)
    {
        m_uiPanel.depth = depth;
    }

    public virtual void EnableDragItem()
    {
        mCollider.enabled = true;
    }

    public virtual void DisableDragItem()
    {
        mCollider.enabled = false;
    }

    /// <summary>
    /// Appends this block's runtime action or actions. Returning false rejects the program, as
    /// container blocks do when empty or when nothing is selected.
    /// </summary>
    public abstract bool FillActionList(List<CodeAction> runableActions);

    /// <summary>
    /// Appends this block's entry for comparison with the expected answer, without any checks.
    /// </summary>
    public abstract void GetAnswerAction(List<AnswerAction> answerActions);
}
