/*
 * Adds visual feedback for a condition check to the complex block: success and fail alpha tweens
 * that are activated and replayed from the start. After a drop into a slot container, it also
 * opens the condition picker if no condition has been chosen yet.
 */
using UnityEngine;

public abstract class UIConditionDragItem : UIComplexDragItem
{
    public TweenAlpha m_successSprite;
    public TweenAlpha m_failSprite;

    protected override void Start()
    {
        base.Start();
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        base.OnDragDropRelease(surface);
        UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        // A container without a UIDragDropButton is one the base release keeps the block in; with
        // nothing selected, the picker is opened straight away.
        if (container != null && container.GetComponentInChildren<UIDragDropButton>() == null && m_uiSelectionButton.HasNotSet())
        {
            m_uiSelectionButton.SetCurrentSelection(null);
        }
    }

    public void PlayConditionSuccess()
    {
        m_successSprite.gameObject.SetActive(true);
        m_successSprite.ResetToBeginning();
        m_successSprite.PlayForward();
    }

    public void PlayConditionFail()
    {
        m_failSprite.gameObject.SetActive(true);
        m_failSprite.ResetToBeginning();
        m_failSprite.PlayForward();
    }
}
