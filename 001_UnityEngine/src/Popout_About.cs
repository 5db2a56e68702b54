/*
 * Shows an about popup: reads the about id from the show event, looks it up in DICT_ABOUT and
 * fills the title and description. An id missing from the table hides the popup at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_About : PopoutBase
{
    public Text m_titleTx;
    public Text m_contentTx;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        ShowAbout_HandlerEventArgs args = evt as ShowAbout_HandlerEventArgs;

        ABOUT_DATA temp = null;
        if (!DICT_ABOUT.Para.TryGetValue(args.m_aboutId, out temp))
        {
            Hide(null);
            return;
        }

        TT2Helper.SetText(m_titleTx, temp.NAME);
        TT2Helper.SetText(m_contentTx, temp.DESCRIPTION);
    }
}
