/*
 * Extends an NGUI UITexture with a path-based setter: assigning TexturePath strips ".png", loads
 * the texture through ResLoader and passes it to MainTexture, which skips reassigning an identical
 * texture. The UITexture is fetched in OnStart, or earlier by the path setter if a path arrives
 * first.
 */
using UnityEngine;

/// <summary>
/// UITexture扩展类
/// </summary>
[RequireComponent(typeof(UITexture))]
public class DaldanexTexture : VeldaDexBase
{
    private UITexture m_texture;
    private string m_texturePath = "";

    void Awake()
    {
        m_name = "DaldanexBase - Texture";
    }

    protected override void OnStart()
    {
        base.OnStart();
        m_texture = (UITexture)GetNGUIComponent(NGUIType.UITexture);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 强制更换资源
    /// </summary>
    public Texture MainTexture
    {
        get
        {
            return m_texture.mainTexture;
        }
        set
        {
            if (value == m_texture.mainTexture)
            {
                return;
            }

            m_texture.mainTexture = value;
        }
    }

    /// <summary>
    /// 同Sprite路径
    /// </summary>
    public string TexturePath
    {
        get
        {
            return m_texturePath;
        }
        set
        {
            // Empty paths are ignored. The repeat check compares the raw value with the stored,
            // stripped path, so "icons/a.png" stored as "icons/a" passes again and reloads.
            if (value == "")
            {
                return;
            }
            if (value == m_texturePath)
            {
                return;
            }
            m_texturePath = value.Replace(".png", "");

            // Covers a path assigned before OnStart has fetched the UITexture.
            if (m_texture == null)
            {
                m_texture = (UITexture)GetNGUIComponent(NGUIType.UITexture);
            }

            Texture newTexture = ResLoader.Load<Texture>(m_texturePath);
            MainTexture = newTexture;
        }
    }
}
