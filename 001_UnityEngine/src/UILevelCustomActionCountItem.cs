/*
 * Row view for one action entry. FillData and UpdateData copy the shared row data into the name
 * and count labels, rebind the add, reduce and use buttons, and show one of the two state sprites.
 * The buttons never change the data themselves. They call the owning UILevelCustomActionCount,
 * which updates the shared object and calls UpdateData on this row again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILevelCustomActionCountItem : ScrollGridItem
{
    public DaldanexLabel m_name;
    public DaldanexLabel m_count;
    public DaldanexButton m_add;
    public DaldanexButton m_reduce;

    public DaldanexButton m_use;
    public DaldanexSprite m_useState;
    public DaldanexSprite m_noUseState;

    public UILevelCustomActionCountItemData m_data;

    override public void FillData(IList datas, int index)
    {
        UpdateData((UILevelCustomActionCountItemData)datas[index]);
    }

    public void UpdateData(UILevelCustomActionCountItemData data)
    {
        m_data = data;

        m_name.Text = m_data.m_data.NAME;
        m_count.Text = m_data.m_count.ToString();

        // Assigning onClick replaces the previous handler, so repeated UpdateData calls leave one
        // handler per button. Add asks for count + 1 and reduce for count - 1, and the owner
        // clamps the result at zero.
        UIEventListener.Get(m_add.gameObject).onClick = delegate (GameObject x)
        {
            m_data.m_UILevelCustomActionCount.ChangeCount(m_data.m_key, m_data.m_count + 1, this);
        };

        UIEventListener.Get(m_reduce.gameObject).onClick = delegate (GameObject x)
        {
            m_data.m_UILevelCustomActionCount.ChangeCount(m_data.m_key, m_data.m_count - 1, this);
        };

        UIEventListener.Get(m_use.gameObject).onClick = delegate (GameObject x)
        {
            m_data.m_UILevelCustomActionCount.Use(m_data.m_key, this);
        };

        m_useState.gameObject.SetActive(m_data.m_use);
        m_noUseState.gameObject.SetActive(!m_data.m_use);
    }
}
