/*
 * Jump block whose direction the player picks through a direction selection button. The button is
 * enabled and disabled together with the block's collider. An unset choice after a drop into a
 * slot opens the picker, and building the program fails until a direction is chosen. The
 * JumpAction takes its direction from the name of the button's direction sprite object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJumpDragItem : UICountableDragItem
{
    [SerializeField]
    protected UISprite m_buttonSprite;
    public UIDirectionSelectionButton m_uiSelectionButton;
    public UITweener m_actionAddFailTweener;

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        // The picker opens only while dragging is globally allowed.
        if (UnitySingleton<DragDropManager>.Instance.m_canDrag)
        {
            UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
            if (container != null && container.GetComponentInChildren<UIDragDropButton>() == null && m_uiSelectionButton.HasNotSet())
            {
                m_uiSelectionButton.SetCurrentSelection(null);
            }
        }
    }

    public override bool FillActionList(List<CodeAction> runableActions)
    {
        // With no direction picked, the fail tween plays and the program is rejected.
        if (m_uiSelectionButton.HasNotSet())
        {
            m_actionAddFailTweener.PlayForward();
            return false;
        }

        JumpAction ma = new JumpAction();
        ma.SetDirectionWithObjectName(m_uiSelectionButton.m_directionSprite.name);
        ma.m_relativeDragItem = this;
        runableActions.Add(ma);
        return true;
    }

    public override void DisableDragItem()
    {
        base.DisableDragItem();
        m_uiSelectionButton.DisableButton();
    }

    public override void EnableDragItem()
    {
        base.EnableDragItem();
        m_uiSelectionButton.EnableButton();
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        // The answer type is MoveWithDirection whatever direction was picked.
        ma.m_actionType = CodeActionType.MoveWithDirection;
        ma.m_lock = false;
        answerActions.Add(ma);
    }
}
