/*
 * Popup button whose click arguments carry the inspector-set about id, built fresh on each read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popout_AboutButton : UIPopoutButton
{
    public int m_aboutId;

    public override ShowPopout_HandlerEventArgs ClickArgs
    {
        get
        {
            return new ShowAbout_HandlerEventArgs(m_aboutId);
        }
    }
}
