/*
 * Repeat-while block. After checking that it has children and a chosen condition, it builds a
 * WhileAction from the selected value and the children's actions in grid order and appends it to
 * the run list. Its answer entry is a ComplexAnswerAction whose extra value comes from
 * m_conditionName and whose kid list holds the children's entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWhileDragItem : UIConditionDragItem
{
    public override bool FillActionList(List<CodeAction> runableActions)
    {
        // An empty body or a missing condition plays the fail tween and rejects the block before
        // any action is created.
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
        WhileAction whileAction = new WhileAction();
        // The last argument is true here, while the if block passes false.
        whileAction.Init(System.Convert.ToInt32(m_uiSelectionButton.GetValue()), actionFirstList, true);
        UIGrid childGrid = m_childTable.GetComponent<UIGrid>();
        List<Transform> childs = childGrid.GetChildList();
        foreach (Transform child in childs)
        {
            // One rejecting child aborts the whole block, so this WhileAction is never added and
            // the outline is left as it was.
            if(!child.GetComponent<UICountableDragItem>().FillActionList(actionFirstList))
            {
                return false;
            }
        }
        whileAction.m_relativeDragItem = this;
        runableActions.Add(whileAction);
        SetOutLineBoxNormal();
        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        ComplexAnswerAction answerAction = new ComplexAnswerAction();
        answerAction.m_actionType = CodeActionType.While;
        answerAction.m_lock = false;
        answerAction.m_extraValue = System.Convert.ToInt32(m_uiSelectionButton.m_conditionName);
        List<Transform> childs = m_childTable.GetComponent<UIGrid>().GetChildList();
        answerAction.m_kidList = new List<AnswerAction>();
        foreach (Transform child in childs)
        {
            child.GetComponent<UICountableDragItem>().GetAnswerAction(answerAction.m_kidList);
        }
        answerActions.Add(answerAction);
    }
}
