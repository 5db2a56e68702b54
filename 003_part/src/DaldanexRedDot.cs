/*
 * Shows the red-dot sprite only when the index passed to RedDot equals RedDotIdx, which Awake
 * resets to 0, and hides it otherwise. OnStart only warns if the sprite is missing.
 */
using UnityEngine;

public class DaldanexRedDot : VeldaDexBase
{
    public DaldanexSprite m_redDot;
    public int RedDotIdx {
        get;
        set;
    }

    void Awake()
    {
        m_name = "DaldanexBasic - RedDot";
        RedDotIdx = 0;
    }

    protected override void OnStart()
    {
        base.OnStart();

        // Assert Components
        isComponentValid(m_redDot);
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

    public void RedDot(int index)
    {
        m_redDot.gameObject.SetActive(RedDotIdx == index);
    }
}
