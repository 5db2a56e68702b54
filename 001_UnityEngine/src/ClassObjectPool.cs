/*
 * Keeps spare instances of a class on a stack for reuse: the constructor fills it with maxcount
 * new objects, Spawn pops one or builds a new one, and Recycle pushes it back unless the pool
 * already holds m_MaxCount.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClassObjectPool<T> where T:class ,new()
{
    /// <summary>
    /// 对象池的最大对象数量
    /// 0:无上限
    /// </summary>
    protected int m_MaxCount = 0;
    /// <summary>
    /// 没有回收的数量
    /// 只是做计数统计使用
    /// </summary>
    protected int m_NoRecycleCount = 0;
    /// <summary>
    /// 缓存对象的容器
    /// </summary>
    protected Stack<T> m_Pool = new Stack<T>();

    public ClassObjectPool(int maxcount)
    {
        //构造函数
        //在对象池中初始化生成maxcount数量的对象，并缓存到对象池中
        m_MaxCount = maxcount;
        for (int i = 0; i < maxcount; i++)
        {
            m_Pool.Push(new T());
        }
    }

    /// <summary>
    /// 从对象池中取出对象
    /// </summary>
    public T Spawn()
    {
        if (m_Pool.Count > 0)
        {
            T rtn = m_Pool.Pop();
            if (rtn == null)
            {
                rtn = new T();
            }
            m_NoRecycleCount++;
            return rtn;
        }
        else
        {
            // An empty pool never fails; a fresh object is made, so Spawn always returns a
            // non-null instance.
            T rtn = new T();
            m_NoRecycleCount++;
            return rtn;
        }
    }

    /// <summary>
    /// 回收对象池
    /// </summary>
    public bool Recycle(T obj)
    {
        if (obj == null)
        {
            return false;
        }
        m_NoRecycleCount--;
        // A cap of 0 means no limit. With m_MaxCount 4 and 4 objects stacked, the object is
        // dropped and false returned, though the outstanding count was already lowered.
        if (m_Pool.Count >= m_MaxCount && m_MaxCount > 0)
        {
            obj = null;
            return false;
        }
        m_Pool.Push(obj);
        return true;
    }

}
