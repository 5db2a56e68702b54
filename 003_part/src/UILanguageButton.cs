/*
 * Holds a language button's widgets and its language, and FillData copies another button's
 * language, icon texture and tag visibility onto this one.
 */
using UnityEngine;

public class UILanguageButton : MonoBehaviour 
{
    public UIButton m_btn;
    public UITexture m_icon;
    public DaldanexLabel m_tag;
    public LANGUAGE m_language;
    
    public void FillData(UILanguageButton btn) 
    {
        m_language = btn.m_language;
        m_icon.mainTexture = btn.m_icon.mainTexture;
        m_tag.gameObject.SetActive(btn.m_tag.gameObject.activeSelf);
    }
}
