/*
 * Backward-movement block: appends a MovementAction set to Direction.Backward, links that action
 * back to this item, hides any outline left from an earlier error, and adds an unlocked Backward
 * answer entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBackDragItem : UICountableDragItem
{
    public override bool FillActionList(List<CodeAction> runableActions)
    {
        MovementAction ma = new MovementAction();
        ma.m_moveDirection = Direction.Backward;
        runableActions.Add(ma);
        ma.m_relativeDragItem = this;
        SetOutLineBoxNormal();
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        ma.m_actionType = CodeActionType.Backward;
        ma.m_lock = false;
        answerActions.Add(ma);
    }
}
