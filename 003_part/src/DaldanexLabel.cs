/*
 * Wraps an NGUI UILabel so its text follows the current language. Setting Text stores the
 * untranslated string and shows its translation, and OnLanguageChange translates that stored
 * string again. Each instance registers with the label manager in Awake and unregisters on
 * destroy, which is how a language switch reaches it. The color, size and effect-color indices are
 * read from the live label on first use and cached in serialized fields. Setting the font size
 * also picks an effect distance from size bands.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class DaldanexLabel : VeldaDexBase
{
    /// <summary>
    /// -1 means not yet resolved. The matching property fills it from the label's current value on
    /// first read. After that the stored index is returned even if the label changes.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    int colorIndex = -1;
    [HideInInspector]
    [SerializeField]
    int fontSizeIndex = -1;
    [HideInInspector]
    [SerializeField]
    int effectColorIndex = -1;

    private string m_originText;
    UILabel m_label;

    /// <summary>
    /// Resolves lazily from the label's color through DaldanexLabelFont, then returns the cached
    /// index.
    /// </summary>
    internal int m_colorIndex
    {
        get
        {
            if (colorIndex == -1)
            {
                colorIndex = DaldanexLabelFont.GetFontColorIndex(Label.color);
            }
            return colorIndex;
        }
        set
        {
            colorIndex = value;
        }
    }

    internal Color32 FontColor
    {
        get
        {
            return Label.color;
        }
        set
        {
            Label.color = value;
        }
    }

    internal bool applyGradient
    {
        get
        {
            return Label.applyGradient;
        }
        set
        {
            Label.applyGradient = value;
        }
    }

    internal Color topColor
    {
        get
        {
            return Label.gradientTop;
        }
        set
        {
            Label.gradientTop = value;
        }
    }

    internal Color bottomColor
    {
        get
        {
            return Label.gradientBottom;
        }
        set
        {
            Label.gradientBottom = value;
        }
    }

    internal int m_fontSizeIndex
    {
        get
        {
            if (fontSizeIndex == -1)
            {
                fontSizeIndex = DaldanexLabelFont.GetFontSizeIndex(Label.fontSize);
            }
            return fontSizeIndex;
        }
        set
        {
            fontSizeIndex = value;
        }
    }

    internal int FontSize
    {
        get
        {
            return Label.fontSize;
        }
        set
        {
            Label.fontSize = value;
            // The effect distance depends on the size, so it is recomputed on every size change.
            UpdateEffectDistance();
        }
    }

    internal int m_effectColorIndex
    {
        get
        {
            if (effectColorIndex == -1)
            {
                effectColorIndex = DaldanexLabelFont.GetEffectColorIndex(Label.effectColor);
            }
            return effectColorIndex;
        }
        set
        {
            effectColorIndex = value;
        }
    }

    internal Color32 FontEffectColor
    {
        get
        {
            return Label.effectColor;
        }
        set
        {
            Label.effectColor = value;
        }
    }

    /// <summary>
    /// Size bands map to effect offsets on both axes: 32–42 gives 1, 43–59 gives 2, 60–79 gives 3,
    /// 80–169 gives 4. For example, size 50 falls in the second band and gets (2, 2). Sizes below
    /// 32 or from 170 up keep the previous distance and only log a warning.
    /// </summary>
    private void UpdateEffectDistance()
    {
        if (Label.fontSize < 43 && Label.fontSize >= 32)
        {
            Label.effectDistance = new Vector2(1f, 1f);
            return;
        }

        if (Label.fontSize < 60 && Label.fontSize >= 43)
        {
            Label.effectDistance = new Vector2(2f, 2f);
            return;
        }

        if (Label.fontSize < 80 && Label.fontSize >= 60)
        {
            Label.effectDistance = new Vector2(3f, 3f);
            return;
        }

        if (Label.fontSize < 170 && Label.fontSize >= 80)
        {
            Label.effectDistance = new Vector2(4f, 4f);
            return;
        }
        Debugger.LogWarning("[VeldaDex] LABEL CONTROL FONT SIZE TOO SMALL OR TOO BIG, SIZE={0}", Label.fontSize);
    }

    /// <summary>
    /// Translates from the stored original rather than the shown text, so repeated switches never
    /// look up an already translated string. It is skipped when the original is null or empty.
    /// </summary>
    public void OnLanguageChange()
    {
        if (!string.IsNullOrEmpty(m_originText))
        {
            Label.text = DaldanexLabelLocalization.GetTranslageText(m_originText);
        }
    }

    /// <summary>
    /// Resolved lazily so Awake can use it before the base Start step has run. A failed NGUI lookup
    /// logs an error and disables this component, and the getter then falls back to GetComponent.
    /// </summary>
    UILabel Label {
        get
        {
            if (m_label != null) return m_label;

            // Get Components
            m_label = (UILabel)GetNGUIComponent(NGUIType.UILabel);

            if (m_label == null)
            {
                m_label = GetComponent<UILabel>();
            }

            return m_label;
        }
    }

    void Awake()
    {
        m_name = "DaldanexBase - Label";

        //注册EyeahLabel到管理器
        DaldanexLabelManager.Instance.RegisterLabel(this);

        // Passes the prefab's own text through the setter, so it is recorded as the original and
        // shown translated at once.
        Text = Text;
    }

    /// <summary>
    /// Removing itself keeps the manager from iterating over this label after it is destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        //反注册EyeahLabel到管理器
        DaldanexLabelManager.Instance.UnregisterLabel(this);
    }

    public void SetFontColor(Color32 color)
    {
        FontColor = color;
    }

    public void SetFontSize(int size)
    {
        FontSize = size;
    }

    public void SetEffectColor(Color32 color)
    {
        // Writes only when the color actually differs.
        if (!FontEffectColor.Equals(color))
        {
            FontEffectColor = color;
        }
    }

    public string Text {
        get { return Label.text; }
        set { 
            // The original is kept for later re-translation. The getter returns the translated
            // text, not this original.
            m_originText = value; 
            Label.text = DaldanexLabelLocalization.GetTranslageText(m_originText);

            Label.UpdateNGUIText();
        }
    }
}
