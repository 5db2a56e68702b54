/*
 * Picks the login animation for the current language by setting the animator integer "language": 1
 * for English, 2 for Traditional Chinese, 3 for Simplified Chinese, and 1 for any other language.
 */
using UnityEngine;

public class UILoginAnimator : UIBase
{
    public Animator m_loginAnimator;

    public void Start()
    {
        int index = 1;
        switch (DaldanexLabelLocalization.LANGUAGE)
        {
            case LANGUAGE.ENGLISH:
                index = 1;
                break;
            case LANGUAGE.TRADITIONAL_CHINESE:
                index = 2;
                break;
            case LANGUAGE.SIMPLIFIED_CHINESE:
                index = 3;
                break;
        }
        m_loginAnimator.SetInteger("language", index);
    }
}
