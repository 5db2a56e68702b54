/*
 * Right-movement block: appends a MovementAction set to Direction.Right, links it back to this
 * item, hides any error outline, and adds an unlocked Right answer entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRightDragItem : UICountableDragItem
{
    public override bool FillActionList(List<CodeAction> runableActions)
    {
        MovementAction ma = new MovementAction();
        ma.m_moveDirection = Direction.Right;
        runableActions.Add(ma);
        ma.m_relativeDragItem = this;
        SetOutLineBoxNormal();
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        ma.m_actionType = CodeActionType.Right;
        ma.m_lock = false;
        answerActions.Add(ma);
    }
}
