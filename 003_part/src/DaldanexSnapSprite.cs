/*
 * Watches its UISprite every frame. When the atlas sprite name differs from the one recorded in
 * OnStart or at the last change, it calls MakePixelPerfect to resize the widget to the new
 * sprite's native size, logs the old and new names, and records the new name.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UISprite))]
public class DaldanexSnapSprite : VeldaDexBase
{
    UISprite m_sprite;
    private string m_spriteName = "";

    void Awake()
    {
        m_name = "DaldanexBase - SnapSprite";
    }

    protected override void OnStart()
    {
        base.OnStart();
        m_sprite = (UISprite)GetNGUIComponent(NGUIType.UISprite);

        m_spriteName = m_sprite.GetAtlasSprite().name;
    }


    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Update()
    {
        if (m_spriteName != m_sprite.GetAtlasSprite().name)
        {
            m_sprite.MakePixelPerfect();
            Debugger.Log("[VeldaDex] Sprite {0} changed to {1}!", m_spriteName, m_sprite.GetAtlasSprite().name);
            m_spriteName = m_sprite.GetAtlasSprite().name;
        }
    }
}
