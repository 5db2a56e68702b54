/*
 * Wraps an NGUI UIInput so that its text can be read and written through InputValue, after OnStart
 * checks that the input reference is valid.
 */
using UnityEngine;

public class DaldanexInput : VeldaDexBase
{
    public UIInput m_input;

    public string InputValue
    {
        get { return m_input.value; }

        set
        {
            m_input.value = value;
        }
    }

    void Awake()
    {
        m_name = "DaldanexLogic - Input";
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (!isComponentValid(m_input))
        {
            return;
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
}
