/*
 * Drives an item icon widget made of a background sprite, a texture, a name label and a count
 * label. Its properties cache the last value and touch the widgets only when the value changes.
 * Quility swaps the background to one of several template sprites. IconPath loads a texture by
 * path and assigns it through IconTexture. OnStart checks the wired references and stops at the
 * first one that isComponentValid rejects.
 */
using UnityEngine;
using System.Collections.Generic;

public class DaldanexIcon : VeldaDexBase
{
    [Tooltip("图标背景图片")]
    public UISprite m_bgSpr;
    [Tooltip("图标图片")]
    public UITexture m_iconSpr;
    [Tooltip("名字")]
    public DaldanexLabel m_nameLabel;
    [Tooltip("数量")]
    public DaldanexLabel m_countLabel;
    /// <summary>
    /// Template sprites indexed by quality; only their atlas and sprite name are copied onto
    /// m_bgSpr.
    /// </summary>
    [Tooltip("品质")]
    public List<UISprite> m_quilitySprite;

    int m_quility = 0;
    public int Quility
    {
        get { return m_quility; }

        set
        {
            // Values at or above the template count are dropped, and the old quality stays. With
            // three templates, 2 selects the third, while 3 changes nothing.
            if (value >= m_quilitySprite.Count)
            {
                return;
            }
            m_quility = value;
            UISprite sprite = m_quilitySprite[m_quility];
            m_bgSpr.atlas = sprite.atlas;
            m_bgSpr.spriteName = sprite.spriteName;
            Debugger.Log("[VeldaDex] DaldanexIcon's quility is {0}, atlas = {1}, spr = {2}", m_quility, m_bgSpr.atlas.name, m_bgSpr.spriteName);
        }
    }

    string m_iconName = "";
    public string Name
    {
        get { return m_iconName; }

        set
        {
            if (value == m_iconName)
            {
                return;
            }
            m_iconName = value;
            m_nameLabel.Text = m_iconName;
        }
    }

    /// <summary>
    /// Starts at -1 so that a first assignment of 0 still differs from the cache and writes the
    /// label.
    /// </summary>
    int m_count = -1;
    public int Count
    {
        get { return m_count; }

        set
        {
            if (value == m_count)
            {
                return;
            }
            // Count and CountString write the same label but keep separate caches. After
            // CountString changes the text, setting Count to its cached value will not restore the
            // number.
            m_count = value;
            m_countLabel.Text = m_count.ToString();
        }
    }

    string m_countString = "";
    public string CountString
    {
        get { return m_countString; }

        set
        {
            if (value == m_countString)
            {
                return;
            }
            m_countString = value;
            m_countLabel.Text = m_countString;
        }
    }

    public UITexture Icon
    {
        get { return m_iconSpr; }

        set
        {
        }
    }

    public Texture IconTexture
    {
        get { return m_iconSpr.mainTexture; }

        set
        {
            if (value == m_iconSpr.mainTexture)
            {
                return;
            }
            m_iconSpr.mainTexture = value;
        }
    }

    string m_iconPath = "";
    public string IconPath
    {
        get { return m_iconPath; }

        set
        {
            if (value == m_iconPath)
            {
                return;
            }
            // The stored path has ".png" removed, so setting "ui/a.png" makes the getter return
            // "ui/a". That stripped path is what ResLoader receives.
            m_iconPath = value.Replace(".png", "");
            // This goes through IconTexture, so the widget is only reassigned when the loaded
            // texture differs from the current one.
            IconTexture = ResLoader.Load<Texture>(m_iconPath);
        }
    }

    void Awake()
    {
        m_name = "DaldanexLogic - Icon";
    }

    protected override void OnStart()
    {
        base.OnStart();

        if (!isComponentValid(m_bgSpr))
        {
            return;
        }

        if (!isComponentValid(m_iconSpr))
        {
            return;
        }

        if (!isComponentValid(m_nameLabel))
        {
            return;
        }

        if (!isComponentValid(m_countLabel))
        {
            return;
        }

        if (m_quilitySprite.Count > 0)
        {
            foreach (UISprite quilitySpr in m_quilitySprite)
            {
                if (!isComponentValid(quilitySpr))
                {
                    return;
                }
            }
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
