/*
 * Full-screen blocking sprite. After the base start step it sizes its UISprite to the UIRoot's
 * manual width and active height, logs that size, and sets depth -1. This places it behind panel
 * widgets with depth 0 or higher, while its BoxCollider catches input.
 */
using UnityEngine;

/// <summary>
///备注：Mask专门用来覆盖全屏示意其他UI被遮盖，要求全屏有效绘制。
/// </summary>

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(UISprite))]
[ExecuteInEditMode]
public class DaldanexMask : VeldaDexBase
{
    UISprite m_sprite;

    void Awake()
    {
        m_name = "DaldanexBase - Mask";
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Get Components
        m_sprite = (UISprite)GetNGUIComponent(NGUIType.UISprite);

        // Setup Size
        m_sprite.width = m_root.manualWidth;
        m_sprite.height = m_root.activeHeight;

        Debugger.Log("[VeldaDex] Mask Width={0} Height={1}", m_sprite.width, m_sprite.height);

        // Setup Depth
        m_sprite.depth = -1;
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
