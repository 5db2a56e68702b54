/*
 * Marks a GameObject as a plain sprite widget: Awake sets its log name, and OnStart caches the
 * required UISprite after the base start step.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class DaldanexSprite : VeldaDexBase
{
    UISprite m_sprite;

    void Awake()
    {
        m_name = "DaldanexBase - Sprite";
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Get Components
        m_sprite = (UISprite)GetNGUIComponent(NGUIType.UISprite);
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
