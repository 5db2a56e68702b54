/*
 * Turns an attack block into one AttackAction appended to the run list and linked back to this
 * block, hides its outline, and reports an unlocked Attack entry for answer comparison.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAttackDragItem : UICountableDragItem
{

    public override bool FillActionList(List<CodeAction> runableActions)
    {
        CodeAction ma = new AttackAction();
        runableActions.Add(ma);
        ma.m_relativeDragItem = this;
        SetOutLineBoxNormal();
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        ma.m_actionType = CodeActionType.Attack;
        ma.m_lock = false;
        answerActions.Add(ma);
    }
}
