/*
 * Extends the simple button with a label reference and a long-press callback. Update fires the
 * callback on every frame the button stays in the Pressed state, so a handler runs repeatedly
 * while the button is held. OnStart only warns if no label is assigned.
 */
using UnityEngine;

public class DaldanexButton : DaldanexButtonSimple
{
    public DaldanexLabel m_label;
    public UIEventListener.VoidDelegate OnLongPressed;

    public DaldanexLabel Label {
        get { return m_label; }
        set { m_label = value; }
    }

    protected override void Awake()
    {
        m_name = "DaldanexBase - Button";
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Assert Components
        isComponentValid(m_label);
    }

    void Update()
    {
        if (Button.state == UIButtonColor.State.Pressed && OnLongPressed != null)
        {
            OnLongPressed(gameObject);
        }
    }
}
