/*
 * Tints a line effect: SetColor finds the MeshRenderer on m_line once, caches it, and sets
 * _TintColor on its first material.
 */
using UnityEngine;

public class PermutationFxLine : MonoBehaviour
{
    public GameObject m_line;
    MeshRenderer m_mr;

    public void SetColor(Color color) {
        if (m_line) {
            if (!m_mr) {
                m_mr = m_line.GetComponent<MeshRenderer>();
            }
            if (m_mr) {
                m_mr.materials[0].SetColor("_TintColor", color);
            }
        }
    }
}
