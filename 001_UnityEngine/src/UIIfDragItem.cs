/*
 * Condition block. After checking that it has children and a chosen condition, it builds an
 * IfAction from the selected value and the children's actions in grid order and appends it to the
 * run list. Its answer entry is a ComplexAnswerAction whose extra value comes from m_conditionName
 * and whose kid list holds the children's entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIIfDragItem : UIConditionDragItem
{
    public override bool FillActionList(List<CodeAction> runableActions)
    {
        if (m_childTable.transform.childCount == 0)
        {
            m_actionAddFailTweener.PlayForward();
            return false;
        }

        if (m_uiSelectionButton.HasNotSet())
        {
            m_actionAddFailTweener.PlayForward();
            return false;
        }

        List<CodeAction> actionFirstList = new List<CodeAction>();
        IfAction ifAction = new IfAction();
        // The last argument is false here, while the while block passes true to its own Init.
        ifAction.Init(System.Convert.ToInt32(m_uiSelectionButton.GetValue()), actionFirstList, false);
        UIGrid childGrid = m_childTable.GetComponent<UIGrid>();
        List<Transform> childs = childGrid.GetChildList();

        foreach (Transform child in childs)
        {
            // A rejecting child aborts before this block is linked or its outline cleared, so that
            // outline keeps whatever state the child check left.
            if (!child.GetComponent<UICountableDragItem>().FillActionList(actionFirstList))
            {
                return false;
            }
        }
        ifAction.m_relativeDragItem = this;

        SetOutLineBoxNormal();
        runableActions.Add(ifAction);
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        ComplexAnswerAction answerAction = new ComplexAnswerAction();
        answerAction.m_actionType = CodeActionType.If;
        answerAction.m_extraValue = System.Convert.ToInt32(m_uiSelectionButton.m_conditionName);
        answerAction.m_lock = false;
        answerAction.m_kidList = new List<AnswerAction>();
        List<Transform> childs = m_childTable.GetComponent<UIGrid>().GetChildList();
        foreach (Transform child in childs)
        {
            child.GetComponent<UICountableDragItem>().GetAnswerAction(answerAction.m_kidList);
        }
        answerActions.Add(answerAction);
    }
}
