/*
 * Shows a match button for custom maps that tracks used matches against a limit. While matches
 * remain, the label shows used/max and a click sends CSReqMatchCustomMap. Once used reaches max,
 * the label is hidden, the diamond icon is shown, and a click raises LCL_BuyMatchOpenTip with the
 * price for UIBuyMatchingTips.
 */
using UnityEngine;
using csproto;

//玩家自定义关卡排行-匹配按钮
public class UIMatchBtn : UIBase
{
    public UITexture m_diamondIcon;
    public DaldanexLabel m_matchLimitLabel;

    int m_maxMatchCount;
    int m_curMatchedCount;

    bool m_isUseAllMatch;

    /// <summary>
    /// This price applies until InitMatchBtn sets another one.
    /// </summary>
    int m_spendPrice = 5;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] datas =
		{
            
		};
        // No events are subscribed; state changes come only from InitMatchBtn and
        // SetCurMatchCount.
        return datas;
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    void UIEvents()
    {
        UIEventListener.Get(this.gameObject).onClick = delegate(GameObject x)
        {
            OnClick_Match();
        };
    }

    void OnClick_Match()
    {
        if (m_isUseAllMatch)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.LCL_BuyMatchOpenTip, m_spendPrice));
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.NETWORK_CONNECTING));
            CSMsgReqBody reqBody = new CSMsgReqBody();
            int sendResult = reqBody.Construct(typeof(CSReqMatchCustomMap));
            GameSystem.NetSys.SendMsg(reqBody, sendResult, 0);
        }
    }


    public void InitMatchBtn(int maxCount, int curCount, int price)
    {
        m_maxMatchCount = maxCount;
        m_spendPrice = price;

        SetCurMatchCount(curCount);
    }

    public void SetCurMatchCount(int curMatchCount)
    {
        m_curMatchedCount = curMatchCount;

        // With a max of 3, 1 used shows "1/3"; with 3 or more used, the button switches to paid
        // mode and the label text is left as it was.
        m_isUseAllMatch = m_curMatchedCount >= m_maxMatchCount;
        if (!m_isUseAllMatch)
        {
            m_matchLimitLabel.Text = string.Format("{0}/{1}", m_curMatchedCount, m_maxMatchCount);
        }
        m_matchLimitLabel.gameObject.SetActive(!m_isUseAllMatch);
        m_diamondIcon.gameObject.SetActive(m_isUseAllMatch);
    }


}
