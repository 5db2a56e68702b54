/*
 * Pairs a description label with a value label and exposes their text as DescText and ValueText.
 */
using UnityEngine;

public class DaldanexLabelDescription : VeldaDexBase 
{
    public DaldanexLabel m_description; 
    public DaldanexLabel m_value;

    public string DescText
    {
        get { return m_description.Text; }

        set
        {
            m_description.Text = value;
        }
    }

    public string ValueText
    {
        get { return m_value.Text; }

        set
        {
            m_value.Text = value;
        }
    }

    void Awake()
    {
        m_name = "DaldanexLogic - LabelDescription";
    }

    /// <summary>
    /// Validates the two labels in order and stops at the first invalid one. The properties above
    /// do not depend on this check.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        if (!isComponentValid(m_description))
        {
            return;
        }
        if (!isComponentValid(m_value))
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
