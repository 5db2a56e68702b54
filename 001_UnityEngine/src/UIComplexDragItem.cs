/*
 * Base for blocks that hold nested blocks in a child grid, so that a container and its contents
 * behave as one unit. Recycling, locking, depth changes and enabling or disabling are passed on to
 * each child transform of the grid. Most of those loops skip children without a
 * UICountableDragItem. Drag moves and recycling run inside try/catch and log the current level id,
 * object name, message and stack trace instead of letting the exception escape. Subclasses turn
 * the nested blocks into runtime actions and answer entries.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class UIComplexDragItem : UICountableDragItem
{
    /// <summary>
    /// Grid whose direct child transforms are the nested blocks.
    /// </summary>
    public UIAutoHeightGrid m_childTable;
    public BoxCollider m_childBoxCollider;
    public UISelectionButton m_uiSelectionButton;
    /// <summary>
    /// Played by the loop and condition subclasses when FillActionList rejects the block because
    /// its body is empty or no selection was made.
    /// </summary>
    public UITweener m_actionAddFailTweener;

    protected override void OnDragDropMove(Vector2 delta)
    {
        try
        {
            base.OnDragDropMove(delta);
            // The base move runs first, which positions the block and updates the placeholder, and
            // then this block's own child grid is handed to
            // DragDropManager.RemoveUIAutoHeightGrid.
            UnitySingleton<DragDropManager>.Instance.RemoveUIAutoHeightGrid(m_childTable);
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[dev] 复合控件移动报错 关卡id:{0} 控件:{1}  错误信息:{2}  堆栈信息:{3}", Singleton<GameSaver>.Instance.Recoder.CurLevel, gameObject.name, e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// Gives back this block and, recursively, every nested block: the own button's count goes up
    /// by one, the collected-data counter goes down by one, each child recycles itself, and the own
    /// count text is refreshed last.
    /// </summary>
    public override void Recircle()
    {
        try
        {
            m_relativeButton.UpdateActionCount(1);
            if (m_actionCountData != null)
            {
                m_actionCountData.UpdateCount(-1, true, true);
            }
            if (m_childTable != null)
            {
                UICountableDragItem kid;
                foreach (Transform kidTransform in m_childTable.transform)
                {
                    kid = kidTransform.GetComponent<UICountableDragItem>();
                    if (kid != null)
                    {
                        kid.Recircle();
                    }
                }
            }
            m_relativeButton.ChangeCountText();
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[dev] 复合控件回收报错 关卡id:{0} 控件:{1}  错误信息:{2}  堆栈信息:{3}", Singleton<GameSaver>.Instance.Recoder.CurLevel, gameObject.name, e.Message, e.StackTrace);
        }
    }

    public override void PlayLockAnim()
    {
        base.PlayLockAnim();
        List<Transform> childs = m_childTable.GetChildList();
        for (int i = 0, imax = childs.Count; i < imax; i++)
        {
            childs[i].GetComponent<UICountableDragItem>().PlayLockAnim(); // 播放子元素的上锁动画
        }
    }

    /// <summary>
    /// 复合控件的深度需要随着嵌套控件的深度而变化
    /// </summary>
    /// <param name="depth">控件父级的深度</param>
    public override void SetDragItemDepth(int depth)
    {
        // Each nested block gets one more than this block, and deeper nesting adds one per level
        // through recursion. For example, depth 100 during a drag puts the children at 101 and
        // grandchildren at 102.
        base.SetDragItemDepth(depth);
        UICountableDragItem kid;
        foreach (Transform kidTransform in m_childTable.transform)
        {
            kid = kidTransform.GetComponent<UICountableDragItem>();
            if (kid != null)
            {
                kid.SetDragItemDepth(depth + 1);
            }
        }
    }

    public override void EnableDragItem()
    {
        base.EnableDragItem();
        UICountableDragItem kid;
        foreach (Transform kidTransform in m_childTable.transform)
        {
            kid = kidTransform.GetComponent<UICountableDragItem>();
            if (kid != null)
            {
                kid.EnableDragItem();
            }
        }
        // The child drop collider and the selection button are switched together with the items,
        // so while dragging nothing can be dropped into the body and the choice cannot be edited.
        m_childBoxCollider.enabled = true;
        m_uiSelectionButton.EnableButton();
    }

    public override void DisableDragItem()
    {
        base.DisableDragItem();
        UICountableDragItem kid;
        foreach (Transform kidTransform in m_childTable.transform)
        {
            kid = kidTransform.GetComponent<UICountableDragItem>();
            if (kid != null)
            {
                kid.DisableDragItem();
            }
        }
        m_childBoxCollider.enabled = false;
        m_uiSelectionButton.DisableButton();
    }
}
