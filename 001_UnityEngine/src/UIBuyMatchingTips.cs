/*
 * Shows a confirmation popup for buying extra custom-map matches. LCL_BuyMatchOpenTip shows it
 * with the price and LCL_BuyMatchCloseTip hides it. Confirming sends a CSReqBuyCustomMapMatching
 * request and closes the popup.
 */
using UnityEngine;
using csproto;

public class UIBuyMatchingTips : UIBase
{

    public DaldanexPopFrameSimple m_popFrame;
    public UIButton m_closeBtn;
    public UIButton m_confirmBtn;
    public DaldanexLabel m_spendCountLabel;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] datas =
        {
            new SysEventData((int)EventArgs.LCL_BuyMatchOpenTip, Show),
            new SysEventData((int)EventArgs.LCL_BuyMatchCloseTip, Hide),
        };
        return datas;
    }

    protected override void OnStarted()
    {
        // Starts hidden, so it appears only through the open event.
        Hide();
        UIEvents();
    }

    void UIEvents()
    {
        UIEventListener.Get(m_closeBtn.gameObject).onClick = delegate(GameObject x)
        {
            OnClick_Close();
        };

        UIEventListener.Get(m_confirmBtn.gameObject).onClick = delegate(GameObject x)
        {
            OnClick_Confirm();
        };
    }

    void OnClick_Close()
    {
        Hide();
    }

    void OnClick_Confirm()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.NETWORK_CONNECTING));
        CSMsgReqBody reqBody = new CSMsgReqBody();
        int sendResult = reqBody.Construct(typeof(CSReqBuyCustomMapMatching));
        GameSystem.NetSys.SendMsg(reqBody, sendResult, 0);

        // Hides right after sending; nothing here waits for the reply or reads it.
        Hide();
    }

    protected override void OnShowed(IEvent evt = null)
    {
        // Param1 is unboxed as an int; UIMatchBtn sends its m_spendPrice in this slot.
        int count = (int)evt.GetParam1();
        m_spendCountLabel.Text = count.ToString();

        m_popFrame.Show();
    }

    protected override void OnHided(IEvent evt = null)
    {
        m_popFrame.Hide();
    }
}
