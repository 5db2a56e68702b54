/*
 * Every frame, sets this object's BoxCollider center to the UIPanel base clip's x,y and its size
 * to the clip's z,w.
 */
using UnityEngine;

public class AutoResetBoxCollider : MonoBehaviour
{
    private BoxCollider m_collider;
    private UIPanel m_panel;

    void Awake()
    {
        m_collider = GetComponent<BoxCollider>();
        m_panel = GetComponent<UIPanel>();
    }

    void Update()
    {
        Vector4 clip = m_panel.baseClipRegion;
        m_collider.center = new Vector3(clip.x, clip.y);
        m_collider.size = new Vector3(clip.z, clip.w);
    }
}
