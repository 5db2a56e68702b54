/*
 * Test holder for a grid reference and a count; Awake and Start do nothing.
 */
using UnityEngine;

public class Test_DaldanexScrollGrid : MonoBehaviour
{
    public DaldanexScrollGrid m_scrollGrid;
    public int m_count;
    void Awake()
    {

    }

    void Start()
    {
    }
}
