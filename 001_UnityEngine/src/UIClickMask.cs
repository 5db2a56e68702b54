/*
 * Turns a single collider on or off, letting other scripts raise or lower a click-catching mask.
 */
using UnityEngine;

public class UIClickMask : MonoBehaviour
{
    [SerializeField]
    private Collider    m_collider;

    public void EnableClickMask()
    {
        m_collider.enabled = true;
    }

    public void DisableClickMask()
    {
        m_collider.enabled = false;
    }
}
