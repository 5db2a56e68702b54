/*
 * Generic tree node with a parent link and a child list. GetAllChildren returns descendant nodes
 * depth-first in pre-order, excluding this node, and appends them to any list passed in.
 * GetAllChildrenWithType returns payloads in the same order, starting with this node's own m_self.
 */
using System.Collections.Generic;

public class TT2Tree<T> where T : class
{
    public TT2Tree<T> m_parent;

    public T m_self;

    public T m_selfNextLevel;

    public List<TT2Tree<T>> m_children = new List<TT2Tree<T>>();

    public TT2Tree(T t)
    {
        this.m_self = t;
    }

    public List<TT2Tree<T>> GetAllChildren(List<TT2Tree<T>> children = null)
    {
        if (children == null)
        {
            children = new List<TT2Tree<T>>();
        }
        foreach (TT2Tree<T> item in this.m_children)
        {
            children.Add(item);
            // Each child gathers its own subtree into a fresh list, which is then appended after
            // the child itself.
            children.AddRange(item.GetAllChildren(null));
        }
        return children;
    }

    public List<T> GetAllChildrenWithType()
    {
        List<T> list = new List<T>
        {
            this.m_self
        };
        foreach (TT2Tree<T> item in this.m_children)
        {
            list.AddRange(item.GetAllChildrenWithType());
        }
        return list;
    }
}
