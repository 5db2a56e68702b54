/*
 * Runs a language picker. A button shows the current language and toggles a panel of choices.
 * Picking a choice copies it onto the current button, stores its language in
 * DaldanexLabelLocalization.LANGUAGE and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class DaldanexLanguage : VeldaDexBase
{
    public UILanguageButton m_curLanguageBtn;
    public List<UILanguageButton> m_languageBtns;
    public GameObject m_languagePanel;

    void Awake()
    {
        m_name = "DaldanexLogic - Language";
        // Awake hides the panel before the first frame, so the list starts closed.
        HideLanguagePanel();

        // This passes the current global language, so ChangeLanguage returns at its equality check
        // and nothing is written.
        ChangeLanguage(DaldanexLabelLocalization.LANGUAGE);
    }

    protected override void OnStart()
    {
        base.OnStart();

        if (!isComponentValid(m_curLanguageBtn))
        {
            return;
        }

        if (!isComponentValid(m_languagePanel))
        {
            return;
        }

        if (m_languageBtns.Count > 0)
        {
            foreach (UILanguageButton btn in m_languageBtns)
            {
                if (!isComponentValid(btn))
                {
                    return;
                }
            }
        }

        // EventDelegate.Set replaces any handlers already on the button rather than adding to
        // them.
        EventDelegate.Set(m_curLanguageBtn.m_btn.onClick, OnClicked_ToggleLanguages);
        foreach (UILanguageButton btn in m_languageBtns)
        {
            // This per-iteration copy gives each click delegate its own button to capture.
            UILanguageButton languageBtn = btn;
            // Assigning onClick replaces any listener already on that button's GameObject.
            UIEventListener.Get(btn.gameObject).onClick = delegate(GameObject x){
                OnClicked_SelectLanguage(languageBtn);
            };

            // The current button is filled from whichever listed button matches the active
            // language. If several match, the last one wins.
            if (btn.m_language == DaldanexLabelLocalization.LANGUAGE)
            {
                m_curLanguageBtn.FillData(btn);
            }
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Update()
    {
    }

    void OnClicked_ToggleLanguages()
    {
        m_languagePanel.SetActive(!m_languagePanel.activeSelf);
    }

    void OnClicked_SelectLanguage(UILanguageButton btn)
    {
        m_curLanguageBtn.FillData(btn);
        ChangeLanguage(btn.m_language);
        HideLanguagePanel();
    }

    void ChangeLanguage(LANGUAGE language)
    {
        // The global is assigned only when the language actually differs.
        if (language == DaldanexLabelLocalization.LANGUAGE)
        {
            return;
        }
        DaldanexLabelLocalization.LANGUAGE = language;
    }

    void HideLanguagePanel()
    {
        m_languagePanel.SetActive(false);
    }
}
