/*
 * Shows a chapter's certificate text when OpenCertificate is raised with the chapter ID. A click
 * on the background mask hides it, and every hide raises CloseBoard.
 */
using UnityEngine;
public class UICertificate : UIBase
{
    public DaldanexLabel m_comment;
    public BoxCollider m_mask;
    protected override SysEventData[] GetUIEventMap()
    {
        SysEventData[] datas = {
				new SysEventData((int)EventArgs.OpenCertificate,Show),
		};
        return datas;
    }
    protected override void OnStarted()
    {
        UIEvents();
    }

    void UIEvents()
    {
        UIEventListener.Get(m_mask.gameObject).onClick = OnClick_HidePopFrame;
    }

    void OnClick_HidePopFrame(GameObject go = null)
    {
        Hide();
    }

    protected override void OnShowed(IEvent evt = null)
    {
        // Convert.ToInt32 accepts the ID boxed as any numeric type; the chapter row gives the
        // certificate ID whose DESCRIPTION is shown.
        var chapterID = System.Convert.ToInt32(evt.GetParam1());
        var cerID = DICT_CHAPTER.Para[chapterID].CER;
        m_comment.Text = DICT_CERTIFICATE.Para[cerID].DESCRIPTION;
    }

    protected override void OnHided(IEvent evt = null)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.CloseBoard));
    }
}
