/*
 * Selection button for a direction chosen from a sprite panel. The shown sprite copies the pick's
 * sprite name and rotation. Its object name, taken from the picked sprite's parent, becomes the
 * value that GetValue parses as an integer.
 */
using UnityEngine;

public class UIDirectionSelectionButton : UISelectionButton
{
    public UISprite m_directionSprite;
    UISprite m_selectedSprite;

    protected override void Awake()
    {
        base.Awake();
        // The sprite stays hidden until the first pick, which is what HasNotSet checks.
        m_directionSprite.gameObject.SetActive(false);
    }

    public override void SetCurrentSelection(Object arg)
    {
        UnitySingleton<DragDropManager>.Instance.SetCurrentSelectionButton(this);
        UnitySingleton<DragDropManager>.Instance.SetSelectedDirection(m_selectedSprite);
        UnitySingleton<DragDropManager>.Instance.ShowDirectionSelectionPanel();
        EnableEffect(); 
    }

    public override void SetSelection(Object arg)
    {
        DisableEffect();
        GameObject selectSpriteObj = arg as GameObject;
        m_selectedSprite = selectSpriteObj.GetComponent<UISprite>();
        m_directionSprite.spriteName = m_selectedSprite.spriteName;
        m_directionSprite.transform.localEulerAngles = m_selectedSprite.transform.localEulerAngles;
        m_directionSprite.gameObject.name = m_selectedSprite.parent.name;
        m_directionSprite.gameObject.SetActive(true);
        UnitySingleton<DragDropManager>.Instance.SetSelectedDirection(m_selectedSprite);
        UnitySingleton<DragDropManager>.Instance.HideDirectionSelectionPanel();
    }

    public override object GetValue()
    {
        return System.Convert.ToInt32(m_directionSprite.gameObject.name);
    }

    public override bool HasNotSet()
    {
        // isActiveAndEnabled is also false when the sprite's hierarchy is inactive, so a hidden
        // button reads as unset too.
        return !m_directionSprite.isActiveAndEnabled;
    }
}
