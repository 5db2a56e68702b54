/*
 * Toggles between the run and stop buttons: Start and EnableRunButton show run, and SetToRunMode
 * shows stop.
 */
using UnityEngine;

public class UIRunButton : MonoBehaviour 
{
    public UIButton m_stopButton;
    public UIButton m_runButton;
    public Collider m_runButtonCollider;

    void Start()
    {
        m_stopButton.gameObject.SetActive(false);
        m_runButton.gameObject.SetActive(true);
    }

    public void SetToRunMode()
    {
        m_stopButton.gameObject.SetActive(true);
        m_runButton.gameObject.SetActive(false);
    }

    public void EnableRunButton()
    {
        m_stopButton.gameObject.SetActive(false);
        m_runButton.gameObject.SetActive(true);
        // Restores the Normal state and the collider, undoing DisableRunButton.
        m_runButton.SetState(UIButtonColor.State.Normal, true);
        m_runButtonCollider.enabled = true;
    }

    /// <summary>
    /// Greys the run button and turns off its collider so it takes no clicks, without changing
    /// which button is visible; it always returns false.
    /// </summary>
    public bool DisableRunButton(IEvent evt = null)
    {
        m_runButton.SetState(UIButtonColor.State.Disabled, true);
        m_runButtonCollider.enabled = false;

        return false;
    }
}
