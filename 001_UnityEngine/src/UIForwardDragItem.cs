/*
 * Forward-movement block: appends a MovementAction set to Direction.Forward, links it back to this
 * item, hides any error outline, and adds an unlocked Forward answer entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIForwardDragItem : UICountableDragItem
{

    public override bool FillActionList(List<CodeAction> runableActions)
    {
        MovementAction ma = new MovementAction();
        ma.m_moveDirection = Direction.Forward;
        runableActions.Add(ma);
        ma.m_relativeDragItem = this;
        SetOutLineBoxNormal();
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        ma.m_actionType = CodeActionType.Forward;
        ma.m_lock = false;
        answerActions.Add(ma);
    }
}
