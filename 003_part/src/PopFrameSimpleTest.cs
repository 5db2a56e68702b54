/*
 * Demo for two popup frames, each opened and closed by its own pair of buttons. The plain frame's
 * cancel and confirm callbacks only log, and the labeled frame gets its title, body and log-only
 * confirm and cancel handlers once in Start, before any Show.
 */
using UnityEngine;

public class PopFrameSimpleTest : MonoBehaviour
{

    public UIButton m_openFrameBtn;
    public UIButton m_closeFrameBtn;

    public DaldanexPopFrameSimple m_popFrame;

    public UIButton m_openLabelFrameBtn;
    public UIButton m_closeLabelFrameBtn;

    public DaldanexPopFrameSimpleLabel m_popFrameLabel;

    void Start()
    {
        // Cancel goes to ShowPopFrame and confirm to HidePopFrame; both only write a log line.
        m_popFrame.OnCancel = ShowPopFrame;
        m_popFrame.OnConfirm = HidePopFrame;

        UIEventListener.Get(m_openFrameBtn.gameObject).onClick = (x) =>
        {
            m_popFrame.Show();
        };

        UIEventListener.Get(m_closeFrameBtn.gameObject).onClick = (x) =>
        {
            m_popFrame.Hide();
        };

        m_popFrameLabel.SetInfo("标题", "内容", (go) =>
        {
            Debugger.LogError("[kai]点了确认按钮");
        }, (go) =>
        {
            Debugger.LogError("[kai]点了取消按钮");
        });

        UIEventListener.Get(m_openLabelFrameBtn.gameObject).onClick = (x) =>
        {
            m_popFrameLabel.Show();
        };

        UIEventListener.Get(m_closeLabelFrameBtn.gameObject).onClick = (x) =>
        {
            m_popFrameLabel.Hide();
        };

    }

    public void ShowPopFrame(GameObject go)
    {
        // name here is this component's GameObject name, not the go argument passed by the frame.
        Debugger.Log("Show(),name:{0}", name);
    }

    public void HidePopFrame(GameObject go)
    {
        Debugger.Log("Hide(),name:{0}", name);
    }
}
