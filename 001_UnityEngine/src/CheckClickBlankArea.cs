/*
 * Detects a tap that ends outside a UI panel. Update watches the touch count, and when a held
 * touch is released it raycasts this panel's canvas at the pointer position. The click is not
 * blank if any hit object has a CheckClickBlankArea parent, or if any active included panel
 * reports a non-blank click itself. Otherwise the UnityEvent callbacks fire. Panels marked as
 * included skip their own Update and are checked only through the panel that lists them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class CheckClickBlankArea: MonoBehaviour
{
    public GraphicRaycaster m_raycastInCanvas;
    public List<CheckClickBlankArea> m_includePanels;
    public UnityEvent m_callBacks;
    public bool m_isIncluded;

    EventSystem eventSystem;
    bool m_state = false;

    private void Start()
    {
        eventSystem = EventSystem.current;

        if (m_raycastInCanvas == null)
        {
            m_raycastInCanvas = GetComponentInParent<GraphicRaycaster>();
        }
    }

    private void Update()
    {
        if (m_isIncluded)
            return;

        if (IsTouching())
        {
            m_state = true;
        }
           
        // m_state records that a touch was seen in this or an earlier frame, so the check runs
        // once, on the first frame with no touches after it.
        if(m_state && !IsTouching())
        {
            m_state = false;
            bool isTouchingBlankArea = CheckIsClickOnBlankArea();
            Debugger.Log("[dev] GameObject {0}  flag = {1}", gameObject.name, isTouchingBlankArea);
        }
    }

    private bool IsTouching()
    {
        if(Input.touchCount > 0)
        {
            return true;
        }
            
        return false;
    }

    public bool CheckIsClickOnBlankArea()
    {
        // Clearing m_state here means a direct public call also cancels any pending release check.
        m_state = false;

        PointerEventData eventData = new PointerEventData(eventSystem);
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;

        List<RaycastResult> raycastResults = new List<RaycastResult>();
        if (m_raycastInCanvas != null)
        {
            m_raycastInCanvas.Raycast(eventData, raycastResults);
        }

        if (raycastResults.Count > 0)
        {
            for (int i = 0; i < raycastResults.Count; ++i)
            {
                GameObject hitObject = raycastResults[i].gameObject;
                // Any CheckClickBlankArea counts, not just this one, so a tap on any tracked panel
                // in this canvas is not blank.
                CheckClickBlankArea blankArea = hitObject.GetComponentInParent<CheckClickBlankArea>();
                if (blankArea != null)
                {
                    return false;
                }
            }
        }
        
        // This recurses: each active included panel runs its own raycast and may invoke its own
        // callbacks. The first one that reports a non-blank click stops the loop, before later
        // panels or this panel's callbacks run.
        foreach (var panel in m_includePanels)
        {
            if (panel != null && panel.gameObject.activeSelf && !panel.CheckIsClickOnBlankArea())
            {
                return false;
            }
        }

        if (m_callBacks != null)
        {
            m_callBacks.Invoke();
        }

        return true;
    }

    public void AddIncludeUI(CheckClickBlankArea panel)
    {
        m_includePanels.Add(panel);
    }

    public void RemoveIncludeUI(CheckClickBlankArea panel)
    {
        if (m_includePanels.Contains(panel))
        {
            m_includePanels.Remove(panel);
        }
    }

    public void ClearIncludeUIs()
    {
        if (m_includePanels != null)
        {
            m_includePanels.Clear();
        }
    }
}
