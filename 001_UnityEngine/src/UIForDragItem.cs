/*
 * Loop block. When the program is built, it checks that the loop has children and a chosen count,
 * then packs the children's actions into a ForAction initialised with that count and adds it in
 * its own place. Its answer entry is a ComplexAnswerAction that carries the count from the
 * selection button's m_conditionName and the children's answer entries in grid order. After a drop
 * into a slot, an unset count opens the picker.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIForDragItem : UIComplexDragItem
{
    public DaldanexLabel m_countLabel;
    public TweenAlpha m_successTween;

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        if (container != null && container.GetComponentInChildren<UIDragDropButton>() == null && m_uiSelectionButton.HasNotSet())
        {
            m_uiSelectionButton.SetCurrentSelection(null);
        }
    }

    public override bool FillActionList(List<CodeAction> runableActions)
    {
        // An empty body or a missing count plays the fail tween and rejects the block, and nothing
        // is added to runableActions.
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
        ForAction forAction = new ForAction();
        // The selection value is converted to an integer count, and actionFirstList is passed to
        // Init before the children below fill it.
        forAction.Init(System.Convert.ToInt32(m_uiSelectionButton.GetValue()), actionFirstList);
        UIGrid childGrid = m_childTable.GetComponent<UIGrid>();
        List<Transform> childs = childGrid.GetChildList();
        foreach (Transform child in childs)
        {
            // One rejecting child aborts the whole block; runableActions is left untouched and the
            // partly filled list is dropped.
            if(!child.GetComponent<UICountableDragItem>().FillActionList(actionFirstList))
            {
                return false;
            }
        }
        SetOutLineBoxNormal();
        forAction.m_relativeDragItem = this;
        runableActions.Add(forAction);

        return true;
    }

    public override void GetAnswerAction(List<AnswerAction> answerActions)
    {
        ComplexAnswerAction answerAction = new ComplexAnswerAction();
        answerAction.m_actionType = CodeActionType.For;
        // The answer reads m_conditionName, while FillActionList reads GetValue.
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
