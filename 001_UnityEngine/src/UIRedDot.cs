/*
 * Shows or hides a red-dot sprite when a show or hide event carries the same RedDotEvent as
 * m_redDotEvent. It subscribes in Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class UIRedDot : MonoBehaviour 
{
    public UISprite m_redDot;
    public RedDotEvent m_redDotEvent;

    void Awake()
    {
        SystemAddEvents();
    }

    void OnDestroy()
    {
        SystemDetachEvents();
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_ShowRedDot, Show);
        GameSystem.EventMgr.AddListener((int)EGameEvent.EGameEvent_HideRedDot, Hide);
    }

    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_ShowRedDot, Show);
        GameSystem.EventMgr.DetachListener((int)EGameEvent.EGameEvent_HideRedDot, Hide);
    }

    private bool Show(IEvent evt = null)
    {
        // Param1 must be a RedDotEvent. Other categories are ignored, so many dots can share these
        // two events.
        RedDotEvent arg = (RedDotEvent)evt.GetParam1();


        if (arg == m_redDotEvent)
        {
            ShowRedDot();
        }

        return false;
    }

    private bool Hide(IEvent evt = null)
    {
        RedDotEvent arg = (RedDotEvent)evt.GetParam1();

        if (arg == m_redDotEvent)
        {
            HideRedDot();
        }

        return false;
    }

    /// <summary>
    /// Can also be called directly, which skips the category filter.
    /// </summary>
    public void ShowRedDot()
    {
        m_redDot.gameObject.SetActive(true);
    }

    public void HideRedDot()
    {
        m_redDot.gameObject.SetActive(false);
    }
}
