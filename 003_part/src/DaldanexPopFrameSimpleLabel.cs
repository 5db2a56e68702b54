/*
 * Adds title and content labels to the popup frame and a SetInfo call that fills them and replaces
 * both callbacks in one step.
 */
using UnityEngine;

public class DaldanexPopFrameSimpleLabel : DaldanexPopFrameSimple
{
    public DaldanexLabel m_titleLabel;
    public DaldanexLabel m_contentLabel;

    protected override void Awake()
    {
        base.Awake();
        m_name = "DaldanexLogic - PopFrameSimpleLabel";
    }

    public void SetInfo(string title, string content, UIEventListener.VoidDelegate confrim, UIEventListener.VoidDelegate cancel)
    {
        if (m_titleLabel != null)
        {
            m_titleLabel.Text = title;
        }

        if (m_contentLabel != null)
        {
            m_contentLabel.Text = content;
        }

        // This replaces any earlier callbacks; passing null clears one, so that button's call does
        // nothing.
        OnConfirm = confrim;
        OnCancel = cancel;
    }
}
