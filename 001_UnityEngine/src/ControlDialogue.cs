/*
 * Fills one speaker's dialogue box with a name, a line of text and an icon texture loaded from a
 * path, and shows or hides the whole box.
 */
using UnityEngine;

public class ControlDialogue : MonoBehaviour
{
    public DaldanexLabel   m_dialogLabel;
    public DaldanexLabel   m_nameLabel;
    public UITexture    m_roleImg;

    public void SetDialog(string name, string dialog, string npcIcon)
    {
        m_nameLabel.Text        = name;
        m_dialogLabel.Text      = dialog;
        m_roleImg.mainTexture   = ResLoader.Load<Texture>(npcIcon);
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
