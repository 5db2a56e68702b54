/*
 * Logs the index of each tab switch the custom tab component reports.
 */
using UnityEngine;

public class DemoTabCustom : MonoBehaviour
{
    public DaldanexTabCustom m_tabCustom;

    void Start()
    {
        m_tabCustom.onSwitch = OnTabClick;
    }

    void OnTabClick(int index)
    {
        Debugger.Log("点击的tab索引:{0}", index);
    }
}
