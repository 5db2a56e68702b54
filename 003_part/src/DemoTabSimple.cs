/*
 * Builds five tabs from the integers 0 to 4 as DemoTabSimpleItem cells, then logs the index of
 * each switched tab.
 */
using System.Collections.Generic;
using UnityEngine;

public class DemoTabSimple : MonoBehaviour
{
    public DaldanexTabSimple m_tabSimple;

    void Start()
    {
        //示例列表
        List<int> labels = new List<int>(){ 0,1,2,3,4};

        //简单的模板页签一开始使用指定的item类型
        m_tabSimple.SetTabs<DemoTabSimpleItem>(labels, null);

        m_tabSimple.onSwitch = OnTabClick;
    }

    void OnTabClick(int index)
    {
        Debugger.Log("当前点击的tab索引：{0}", index);
    }
}
