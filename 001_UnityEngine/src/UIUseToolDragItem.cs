/*
 * Drag item for a use-tool action whose tool is chosen on an attached selection button. Dropping
 * it into an empty container opens the tool panel if no tool is chosen yet. FillActionList turns
 * it into a UseToolAction, and GetAnswerAction turns it into an unlocked answer action that holds
 * the tool ID.
 */
using UnityEngine;
using System.Collections.Generic; 

public class UIUseToolDragItem : UICountableDragItem
{

    public UISelectionButton m_uiSelectionButton;
    [SerializeField]
    public UITweener m_actionAddFailTweener;

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        if (UnitySingleton<DragDropManager>.Instance.m_canDrag)
        {
            // The panel opens only when dragging is allowed and the item is dropped into a
            // container that holds no UIDragDropButton.
            UIDragDropContainer container = surface? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
            if (container != null)
            {
                UIDragDropButton dragDropButtonInContainer = container.GetComponentInChildren<UIDragDropButton>();
                if (dragDropButtonInContainer == null)
                {
                    if (m_uiSelectionButton.HasNotSet())
                    {
                        m_uiSelectionButton.SetCurrentSelection(null);
                    }
                }
            }
        }
    }

    public override bool FillActionList(List<CodeAction> runableActions)
    {
        // An unset tool blocks the run: the fail tween plays and nothing is added to the list.
        if (m_uiSelectionButton.HasNotSet())
        {
            m_actionAddFailTweener.PlayForward(); 
            return false; 
        }
        UseToolAction action = new UseToolAction();
        action.m_needTool = System.Convert.ToInt32(m_uiSelectionButton.GetValue());
        runableActions.Add(action); 
        action.m_relativeDragItem = this;
        SetOutLineBoxNormal();
        return true; 
    }

    /// <summary>
    /// Disabling the item also locks its selection button, so the tool cannot be changed.
    /// </summary>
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
        ExtraAnswerAction action = new ExtraAnswerAction();
        action.m_actionType = CodeActionType.UseTool;
        action.m_lock = false;
        action.m_extraValue = System.Convert.ToInt32(m_uiSelectionButton.m_conditionName);
        answerActions.Add(action);
    }
}
