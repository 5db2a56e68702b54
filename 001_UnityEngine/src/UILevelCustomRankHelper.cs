/*
 * Shows a help popup, opened by LCL_SHOWHELP or by calling SetActive and closed by its close
 * button; Show and Hide drive m_popFrame.
 */
using UnityEngine;
using csproto;

public class UILevelCustomRankHelper : UIBase
{
    public UIButton m_closeBtn;

    public DaldanexPopFrameSimple m_popFrame;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] datas =
        {
              new SysEventData ((int)EventArgs.LCL_SHOWHELP,  Show),
		};
        return datas;
    }

    protected override void OnStarted()
    {
        // Starts hidden, so it appears only on request.
        Hide();
        UIEvents();
    }

    void UIEvents()
    {

        UIEventListener.Get(m_closeBtn.gameObject).onClick = delegate(GameObject x)
        {
            OnClick_CloseHelp();
        };

    }

    void OnClick_CloseHelp()
    {
        Hide();
    }

    protected override void OnShowed(IEvent evt = null)
    {
        m_popFrame.Show();
    }

    protected override void OnHided(IEvent evt = null)
    {
        m_popFrame.Hide();
    }


    public void SetActive()
    {
        Show();
    }


}
