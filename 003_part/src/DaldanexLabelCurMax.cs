/*
 * Shows a current and a maximum value in two labels and colours the current value by how it
 * compares with the maximum. The CurValue and MaxValue setters only store numbers. Update polls
 * for changes, rewrites the changed label and recolours. With ExecuteInEditMode, Unity also runs
 * this polling in the editor.
 */
using System;
using UnityEngine;

// 主要用于展示当前体力值  
[ExecuteInEditMode]
public class DaldanexLabelCurMax : VeldaDexBase
{
    [Tooltip("当前值的UILabel")]
    public DaldanexLabel m_curLabel;
    [Tooltip("最大值的UILabel")]
    public DaldanexLabel m_maxLabel;
    [Tooltip("当前值没有超过最大值时,当前值的颜色")]
    public Color m_noLarger = Color.red;
    [Tooltip("当前值超过最大值时,当前值的颜色")]
    public Color m_larger = Color.green;

    /// <summary>
    /// These public fields are what Update compares against the last shown values. Editing them in
    /// the inspector has the same effect as using the properties.
    /// </summary>
    public int m_curValue;
    public int m_maxValue;
    int m_lastCurValue;
    int m_lastMaxValue;

    public int CurValue
    {
        get { return m_curValue; }

        set
        {
            m_curValue = value;
        }
    }

    public int MaxValue
    {
        get { return m_maxValue; }

        set
        {
            m_maxValue = value;
        }
    }

    void Awake()
    {
        m_name = "DaldanexLogic - CurMaxLabel";
    }

    protected override void OnStart()
    {
        base.OnStart();

        if (!isComponentValid(m_curLabel))
        {
            return;
        }

        if (!isComponentValid(m_maxLabel))
        {
            return;
        }

        // The caches start from the label text. Convert.ToInt32 throws FormatException if a label
        // holds non-numeric text.
        m_lastCurValue = Convert.ToInt32(m_curLabel.Text);
        m_lastMaxValue = Convert.ToInt32(m_maxLabel.Text);

        // This colours the current value once at start, since Update only recolours after a
        // change.
        CompareValue(m_curValue, m_maxValue);
    }

    void Update()
    {
        // A change shows up on the next frame, not at assignment.
        if (m_lastCurValue != m_curValue)
        {
            CompareValue(m_curValue, m_maxValue);
            m_lastCurValue = m_curValue;
            m_curLabel.Text = m_curValue.ToString();
        }

        if (m_lastMaxValue != m_maxValue)
        {
            CompareValue(m_curValue, m_maxValue);
            m_lastMaxValue = m_maxValue;
            m_maxLabel.Text = m_maxValue.ToString();
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
    
    // 越界检测
    void CompareValue(int curValue, int maxValue)
    {
        // Only a strictly smaller current value gets m_noLarger, so equal values count as reaching
        // the maximum. For example, 5/10 uses m_noLarger (red by default), while 10/10 and 12/10
        // use m_larger.
        if (curValue < maxValue)
        {
            m_curLabel.SetFontColor(m_noLarger);
        }
        else
        {
            m_curLabel.SetFontColor(m_larger);
        }
    }
}
