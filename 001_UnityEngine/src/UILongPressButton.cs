/*
 * Separates a tap from a held press on a UI element. Pointer down starts a hold timer that Update
 * advances each frame. After m_pressMaxTime the component fires onPress repeatedly at
 * m_pressEventInterval, and after a further m_press2MaxTime it repeats at the faster
 * m_press2EventInterval until pointer up returns it to idle. OnPointerClick reads the accumulated
 * hold time to decide whether the release counts as a click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UILongPressButton : MonoBehaviour , IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    /// <summary>
    /// Drives Update: None and Down fire nothing, Press repeats at the slow interval and Press2
    /// repeats at the fast one.
    /// </summary>
    EUILongPressButtonState m_state = EUILongPressButtonState.None;
    public Button m_btn;
    float m_pressTime;
    public float m_pressMaxTime = 1f;
    public float m_pressEventInterval = 0.25f;
    public float m_press2MaxTime = 3f;
    public float m_press2EventInterval = 0.05f;
    /// <summary>
    /// Time since the last onPress; it is reset to 0 at each invoke, so each repeat waits one full
    /// interval.
    /// </summary>
    float m_pressTimeInvoke;

    public UnityEvent onClick;
    public UnityEvent onPress;

    void Update()
    {
        switch (m_state)
        {
            case EUILongPressButtonState.Down:
                m_pressTime += Time.deltaTime;
                if (m_pressTime >= m_pressMaxTime)
                {
                    m_state = EUILongPressButtonState.Press;
                    // Keep counting from pointer down; with defaults the fast repeat
                    // starts 1 + 3 = 4 seconds after pointer down.
                }
                break;
            case EUILongPressButtonState.Press:
                m_pressTimeInvoke += Time.deltaTime;
                if (m_pressTimeInvoke >= m_pressEventInterval)
                {
                    m_pressTimeInvoke = 0f;
                    onPress.Invoke();
                }
                m_pressTime += Time.deltaTime;
                if (m_pressTime >= m_pressMaxTime + m_press2MaxTime)
                {
                    m_state = EUILongPressButtonState.Press2;
                }
                break;
            case EUILongPressButtonState.Press2:
                m_pressTimeInvoke += Time.deltaTime;
                if (m_pressTimeInvoke >= m_press2EventInterval)
                {
                    m_pressTimeInvoke = 0f;
                    onPress.Invoke();
                }
                m_pressTime += Time.deltaTime;

                break;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Pointer up only changes the state and leaves m_pressTime alone, so this still sees how
        // long the press lasted. With the default 1 s, a release at 0.6 s invokes onClick; a
        // release at 1.2 s does not, because onPress has already started repeating.
        if (m_pressTime < m_pressMaxTime)
        {
            onClick.Invoke();
            m_pressTime = 0f;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Each new press restarts the hold from zero.
        m_state = EUILongPressButtonState.Down;
        m_pressTime = 0f;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_state = EUILongPressButtonState.None;
    }

    enum EUILongPressButtonState
    {
        None,
        Down,
        Press,
        Press2,
    }
}
