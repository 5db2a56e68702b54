/*
 * Drives a telephone animator from the state of the merchant drawer. Its "State" bool is true only
 * while the drawer is hidden and at least one order can be completed. InitSelf sets the initial
 * state and hooks the drawer's show and hide callbacks, so the state is worked out again on every
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBusinessmanTelephoneBtn : UIPrefab, IInitSelf {

    public UIDrawer m_drawer;
    public Animator m_telephoneAnimator;

    public void InitSelf()
    {
        UpdatePhoneAnimator();
        m_drawer.m_onShow += () =>
        {
            TT2ControlCenter.Instance.CancelSelectBuilding();
            // The animator is turned off while the drawer is open and turned back on when it
            // closes.
            m_telephoneAnimator.enabled = false;//隐藏状态下不需要创建电话状态
            UpdatePhoneAnimator();
        };
        m_drawer.m_onHide += () =>
        {
            m_telephoneAnimator.enabled = true ;
            UpdatePhoneAnimator();
        };
    }

    public void Reshow()
    {
        m_drawer.ReShow();
    }

    public void ShowBusinessman()
    {
        m_drawer.Show();
    }

    public void HideBusinessman()
    {
        m_drawer.Hide();
    }

    public void UpdatePhoneAnimator()
    {
        // Drawer states other than Show and Hide leave the bool as it is.
        switch (m_drawer.m_curState)
        {
            case UIDrawer.UIDrawerState.Show:
                SetPhoneState(false);
                break;
            case UIDrawer.UIDrawerState.Hide:
                //获取今日订单数据
                SetPhoneState(Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_canCompleteOrderCount > 0);
                break;
        }
    }

    void SetPhoneState(bool state)
    {
        // The bool is only written when it differs from the current value, so an unchanged state
        // does not touch the animator.
        if (m_telephoneAnimator.GetBool("State") != state)
        {
            m_telephoneAnimator.SetBool("State", state);
        }
    }
}
