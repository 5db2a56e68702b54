/*
 * Turns a set of buttons into an NGUI radio group during Awake. Each button gets a UIToggle, added
 * if missing, that shares m_group. Each toggle also gets its own copy of a template sprite as its
 * active marker, and only the button at m_startIndex starts selected.
 */
using UnityEngine;

public class DaldanexRadioButtonGroups : VeldaDexBase
{
    public int m_group = 0;
    public DaldanexSprite m_selectedSprite;
    public DaldanexButton[] m_radioButtons;
    public int m_startIndex = 0;

    void Awake()
    {
        m_name = "DaldanexLogic - Radio Button Groups";

        // Assert Components
        if (!isComponentValid(m_selectedSprite))
        {
            // Without a template sprite, no toggles are set up at all.
            return;
        }

        // Setup Components
        m_selectedSprite.gameObject.SetActive(false);

        for (int i = 0; i < m_radioButtons.Length; i++)
        {
            GameObject go = m_radioButtons[i].gameObject;
            if (go.GetComponent<UIToggle>() == null)
            {
                go.AddComponent<UIToggle>();
            }

            UIToggle toggle = go.GetComponent<UIToggle>();
            // The copy is parented to the button and centred on it. The template itself was hidden
            // above, so only the copies appear.
            GameObject selectedSprite = NGUITools.AddChild(toggle.gameObject, m_selectedSprite.gameObject);
            selectedSprite.SetActive(true);
            selectedSprite.transform.localPosition = Vector3.zero;
            toggle.group = m_group;
            toggle.activeSprite = selectedSprite.GetComponent<UISprite>();
            // An m_startIndex outside the array leaves every toggle starting off.
            toggle.startsActive = m_startIndex == i;
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
    }
}
