/*
 * Tints the slider's foreground sprite by interpolating through colors in proportion to the slider
 * value, keeping the sprite's alpha. It also raises onValueChange whenever the value differs from
 * the last value Update saw. m_value resolves the slider on first use.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UISlider))]
[RequireComponent(typeof(UISprite))]
public class DaldanexSlider : VeldaDexBase
{


    private UISlider m_slider;
    private UISprite m_sprite;


    private float m_lastValue;

    public System.Action<float> onValueChange;

    void Awake()
    {
        m_name = "DaldanexLogic - Slider";
    }

    protected override void OnStart()
    {
        base.OnStart();
        m_slider = GetNGUIComponent(NGUIType.UISlider) as UISlider;
        m_sprite = m_slider.foregroundWidget as UISprite;
        Update();
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {
        // The sprite comes from the slider's foreground widget, so it stays null until OnStart
        // runs.
        if (m_sprite == null || colors.Length == 0) return;

        float s = m_slider != null ? m_slider.value : m_sprite.fillAmount;
        // Example with three colors and value 0.75: s = 1.5, start = 1 and f = 0.5, giving the
        // midpoint between colors[1] and colors[2]. Value 1 gives s = 2, which falls to the exact
        // last color.
        s *= colors.Length - 1;

        int start = Mathf.FloorToInt(s);
        Color c = colors[0];

        if (start >= 0)
        {
            if ((start + 1) < colors.Length)
            {
                float f = s - start;
                c = Color.Lerp(colors[start], colors[start + 1], f);
            }
            else if (start < colors.Length)
            {
                c = colors[start];
            }
            else
            {
                c = colors[colors.Length - 1];
            }
        }

        c.a = m_sprite.color.a;
        m_sprite.color = c;
        // m_lastValue starts at 0, so the first Update with a nonzero value raises the event.
        if (m_lastValue != m_value)
        {
            m_lastValue = m_value;
            if (onValueChange != null)
            {
                onValueChange(m_value);
            }
        }
    }

    public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };
    public float m_value
    {
        get
        {
            if (m_slider == null)
            {
                m_slider = GetNGUIComponent(NGUIType.UISlider) as UISlider;
            }
            return m_slider.value;
        }
        set
        {
            if (m_slider == null)
            {
                m_slider = GetNGUIComponent(NGUIType.UISlider) as UISlider;
            }
            m_slider.value = value;
        }
    }
}
