/*
 * Shows the map editor's upload result popup. MapEditor_UploadResult shows it with tweens, and
 * MapEditor_UploadResultState sets the result text and reveals the confirm button. Closing after a
 * success raises MapEditor_ShowCustom.
 */
using UnityEngine;

public class UIUploadMapDataFileResult : UIBase
{

    private const string m_waitingStr = "上传中......";

    public TweenAlpha m_popFrameTA;
    public TweenScale m_popFrameTS;
    public DaldanexLabel m_result;
    public UIButton m_confirmBtn;

    bool m_uploadResult = false;

    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] datas =
		{
			new SysEventData( (int)EventArgs.MapEditor_UploadResult, Show ),
            new SysEventData((int)EventArgs.MapEditor_UploadResultState, UpdateState),
		};
        return datas;
    }

    protected override void OnStarted()
    {
        UIEvents();

        // Hiding at start also sets the waiting text and hides the confirm button through OnHided.
        Hide();
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
        m_popFrameTA.PlayForward();
        m_popFrameTS.PlayForward();
    }

    protected override void OnHided(IEvent evt)
    {
        m_confirmBtn.gameObject.SetActive(false);
        m_result.Text = m_waitingStr;
        // The tweens are rewound so the next show plays them from the start.
        m_popFrameTS.ResetToBeginning();
        m_popFrameTA.ResetToBeginning();
    }

    void UIEvents()
    {
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = OnClick_Close;
    }

    void OnClick_Close(GameObject go)
    {
        Hide();

        if (m_uploadResult)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.MapEditor_ShowCustom));
        }
    }

    bool UpdateState(IEvent evt)
    {
        var str = (string)evt.GetParam1();
        m_result.Text = str;
        // Only an exact match with the success text counts as a success; any other string counts
        // as a failure.
        m_uploadResult = string.Equals(str, "上传成功！");
        m_confirmBtn.gameObject.SetActive(true);

        return false;
    }
}
