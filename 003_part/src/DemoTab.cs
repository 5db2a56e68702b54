/*
 * Holds a DaldanexTab reference; Start does nothing.
 */
using UnityEngine;

public class DemoTab : MonoBehaviour
{
    public DaldanexTab m_tab;

    public void Start()
    {
    }
}
