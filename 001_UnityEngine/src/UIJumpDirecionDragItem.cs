/*
 * Jump block whose direction is fixed in the inspector: it appends a JumpAction in that direction,
 * linked to this block, and maps the direction to one of four jump answer types.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJumpDirecionDragItem : UICountableDragItem
{
    public Direction m_jumpDirection = Direction.None;

    public override bool FillActionList(List<CodeAction> runableActions)
    {
        JumpAction ma = new JumpAction();
        ma.SetDirection(m_jumpDirection);
        ma.m_relativeDragItem = this;
        runableActions.Add(ma);
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        AnswerAction ma = new AnswerAction();
        switch (m_jumpDirection)
        {
            case Direction.Left:
                ma.m_actionType = CodeActionType.JumpLeft;
                break;
            case Direction.Backward:
                ma.m_actionType = CodeActionType.JumpBack;
                break;
            case Direction.Right:
                ma.m_actionType = CodeActionType.JumpRight;
                break;
            // Forward, None and any other direction all fall through to JumpForward.
            default:
                ma.m_actionType = CodeActionType.JumpForward;
                break;
        }
        answerActions.Add(ma);
    }
}
