/*
 * Fills a DaldanexIcon with fixed quality, name and count in Start.
 */
using UnityEngine;

public class DemoDaldanexIcon : MonoBehaviour
{
    public DaldanexIcon m_icon;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        m_icon.Quility = 3;
        m_icon.Name = "神仙5588";
        m_icon.Count = 123;
    }
}
