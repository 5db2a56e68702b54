/*
 * Keeps a button's state in step with whether the bag holds a given cost. SetMoney stores the cost
 * and refreshes at once, and every UpdateItemCount event refreshes again. An affordable or zero
 * cost enables the button and clears the gray material; otherwise the button is disabled and every
 * graphic in m_graphics is grayed.
 */
using UnityEngine.UI;
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIButtonListenEnoughMoney : UIPrefab
{
    public Button m_targetBtn;

    public UIItem m_item;

    public List<Graphic> m_graphics = new List<Graphic>();

    public Material m_grayMaterial;

    [NonSerialized]
    public ItemData m_needMoney;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{ new SysEventData(EEventType.UpdateItemCount, UpdateItemCount)};
    }

    bool UpdateItemCount(IEvent evt)
    {
        UdpateBtnInterface();
        return true;
    }


    /// <summary>
    /// 设置需要花销的东西；
    /// </summary>
    /// <param name="money"></param>
    public void SetMoney(ItemData money)
    {
        m_needMoney = money;
        UdpateBtnInterface();
        if (m_item)
        {
            var item = new ItemData(money);
            m_item.SetData(item);
        }
    }

    /// <summary>
    /// 根据钱和背包的关系,更新按钮状态;
    /// </summary>
    private void UdpateBtnInterface()
    {
        if (m_targetBtn != null && m_needMoney != null)
        {
            // The stored cost is made positive in place, so a count of -50 is checked as 50.
            // Nothing happens until both the button and a cost are set.
            m_needMoney.m_count = Math.Abs(m_needMoney.m_count);
            if (m_needMoney.m_count == 0)
            {
                m_targetBtn.interactable = true;
                foreach (var v in m_graphics)
                {
                    // Materials are matched by name, and only graphics that are currently gray are
                    // reset, so other materials are left alone.
                    if (v.material.name == m_grayMaterial.name)
                    {
                        v.material = null;
                    }
                }
            }
            else
            {
                m_targetBtn.interactable = Singleton<GameSaver>.Instance.Recoder.m_bag.Contains(m_needMoney);
                if (m_targetBtn.interactable)
                {
                    foreach (var v in m_graphics)
                    {
                        if (v.material.name == m_grayMaterial.name)
                        {
                            v.material = null;
                        }
                    }
                }
                else
                {
                    foreach (var v in m_graphics)
                    {
                        if (v.material.name != m_grayMaterial.name)
                        {
                            v.material = m_grayMaterial;
                        }
                    }
                }
            }
        }


    }

    public void AddListener(Action clickEvent)
    {
        if (clickEvent != null)
        {
            // Each non-null action replaces every listener on the button; passing null leaves the
            // current ones in place.
            m_targetBtn.onClick.RemoveAllListeners();
            m_targetBtn.onClick.AddListener(() =>
            {
                clickEvent();
            });
        }
    }
}
