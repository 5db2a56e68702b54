/*
 * Ranged attack block: appends a RangedAttackAction initialised with the inspector-assigned
 * throwing-weapon particle system, links it to this block, hides the outline, and reports an
 * unlocked FireBall answer entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRangedAttackDragItem : UICountableDragItem
{

    public ParticleSystem m_throwingWeapon;
    public override bool FillActionList(List<CodeAction> runableActions)
    {

        RangedAttackAction ma = new RangedAttackAction();
        ma.Init(m_throwingWeapon);
        runableActions.Add(ma);
        ma.m_relativeDragItem = this;
        SetOutLineBoxNormal();
        return true;
    }
    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        ma.m_actionType = CodeActionType.FireBall;
        ma.m_lock = false;
        answerActions.Add(ma);
    }
}
