/*
 * Marks a GameObject as a background widget: Awake sets the name used in base-class log messages,
 * and OnStart caches the required UITexture after the base start step.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(UITexture))]
public class DaldanexBG : VeldaDexBase
{
    private UITexture m_texture;

    void Awake()
    {
        m_name = "DaldanexBase - BG";
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Get Components
        m_texture = (UITexture)GetNGUIComponent(NGUIType.UITexture);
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
