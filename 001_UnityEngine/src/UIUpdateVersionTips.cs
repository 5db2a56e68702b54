/*
 * Shows a version tip popup when the ON_SHOW_VERSION_TIPS event fires, and wires its button to
 * GameLogin's OpenURL.
 */
using UnityEngine;

public class UIUpdateVersionTips : UIBase
{
    public DaldanexPopFrameSimple m_popFrame;
    public DaldanexButton m_appStoreBtn;

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)SysEvent.ON_SHOW_VERSION_TIPS,
                             new GameEventHandle(Show)),
        };
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    private void UIEvents()
    {
        UIEventListener.Get(m_appStoreBtn.gameObject).onClick = (x) =>
        {
            GameLogin.Instance.OpenURL();
        };
    }
}
