/*
 * Base for the pickers embedded in blocks. Subclasses define how a choice is stored, read and
 * tested as unset. This class makes a click on its own object call SetCurrentSelection(null), and
 * it switches its collider and highlight effect on and off.
 */
using UnityEngine;

public abstract class UISelectionButton : MonoBehaviour
{
    public abstract void SetCurrentSelection(Object arg);
    public abstract void SetSelection(Object arg);
    public abstract object GetValue();
    public abstract bool HasNotSet();

    [SerializeField]
    private GameObject m_effectObject;
    [SerializeField]
    private Collider m_buttonCollider;
    [HideInInspector]
    public string m_conditionName;

    protected virtual void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = (x) => { SetCurrentSelection(null); };
    }

    public void EnableButton()
    {
        m_buttonCollider.enabled = true;
    }

    public void DisableButton()
    {
        m_buttonCollider.enabled = false;
    }

    public void EnableEffect()
    {
        m_effectObject.SetActive(true);
    }

    public void DisableEffect()
    {
        m_effectObject.SetActive(false);
    }
}
