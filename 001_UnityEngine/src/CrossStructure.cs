/*
 * Holds an item and its four neighbours, which start null.
 */
using UnityEngine;

public class CrossStructure<T> where T : class
{
    public T m_self;

    public T m_left;

    public T m_right;

    public T m_top;

    public T m_bottom;

    public CrossStructure(T self)
    {
        this.m_self = self;
    }
}
