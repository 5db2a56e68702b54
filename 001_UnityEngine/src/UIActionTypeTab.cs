/*
 * One tab of the action-type bar: it shows a label taken from the tab data list. It can be
 * switched on or off, which sets the button's visual state and enables or disables its collider
 * together.
 */
using UnityEngine;
using System.Collections;

//=================================
//HUI-关卡动作Tab面板 类
//=================================
public class UIActionTypeTab : DaldanexTabItem
{

    public DaldanexLabel m_label;
    public UIButton m_button;
    public BoxCollider m_collider;

    public override void FillData(System.Collections.IList datas, int index)
    {
        m_label.Text = datas[index].ToString();
    }

    public void SetActive(bool b)
    {
        if (!b) {m_button.SetState( UIButtonColor.State.Disabled, true);}
        else {m_button.SetState( UIButtonColor.State.Normal, true);}
        m_collider.enabled = b;
    }

}
