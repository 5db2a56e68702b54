/*
 * Base class for grid cells: FillItem stores the data list and index, passes them to the
 * subclass's FillData, then hands the user data to FillUserData, which does nothing unless
 * overridden. The Datas and Index setters skip an assignment equal to the current value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GridItem的基类
/// </summary>
public abstract class ScrollGridItem : MonoBehaviour
{
    private IList m_datas;

    public IList Datas
    {
        get { return m_datas; }
        set
        {
            if (m_datas == value)
            {
                return;
            }
            m_datas = value;
        }
    }

    private int m_index;

    public int Index
    {
        get { return m_index; }
        set
        {
            if (m_index == value)
            {
                return;
            }
            m_index = value;
        }
    }

    /// <summary>
    /// 填充子节点数据
    /// </summary>
    public void FillItem(IList datas, int idx,List<object> userData)
    {
        // The assignments run first, so Datas and Index already hold the new values when FillData
        // reads them.
        FillData(Datas = datas, Index = idx);
        FillUserData(userData);
    }

    /// <summary>
    /// 填充数据,由具体实现去实现
    /// </summary>
    /// <param name="datas"></param>
    public abstract void FillData(IList datas, int index);

    /// <summary>
    /// 实现按钮特有的发送消息给其他模块的接口	
    /// </summary>
    public virtual void FillUserData(List<object> userData)  { }

}
