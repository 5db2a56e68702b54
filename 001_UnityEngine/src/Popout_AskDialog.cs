/*
 * Confirmation dialog. The click listener is registered once on awake and reads m_comfirmFunc at
 * click time, so each showing can supply its own callback. A callback that returns true closes the
 * dialog and one that returns false keeps it open; with no callback the click just closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Popout_AskDialog : PopoutBase
{
	public Text m_title;
	public Text m_content;
	public Image m_icon;
	public Button m_comfirm;

	private Func<bool> m_comfirmFunc;

	protected override void OnAwaked()
	{
		if (m_comfirm)
		{
			m_comfirm.onClick.AddListener(() =>
				{
					if (m_comfirmFunc != null)
					{
                        bool isClose = m_comfirmFunc();
                        if (isClose)
                        {
                            Hide(null);
                        } 
					}
					else 
					{
						Hide(null);
					}
				});
		}
	}

	protected override void OnShowed(IEvent evt)
	{
		base.OnShowed(evt);

		ShowAskDialog_HandlerEventArgs args = evt as ShowAskDialog_HandlerEventArgs;

		if (m_comfirm)
		{
			// The button's visibility is reset on every showing from the event's flag.
			TT2Helper.SetGameObjectActive(m_comfirm.gameObject, args.m_showComfirmBtn);
		}

		m_comfirmFunc = args.m_func;
		TT2Helper.SetText(m_content, args.m_dialogData.m_content);
		// The title is set only when non-empty; otherwise the text left from an earlier showing
		// stays.
		if (string.IsNullOrEmpty(args.m_dialogData.m_title) == false)
		{
			TT2Helper.SetText(m_title, args.m_dialogData.m_title);
		}
		// An icon is loaded only when both atlas and path are given; otherwise the previous sprite
		// stays.
		if (string.IsNullOrEmpty(args.m_dialogData.m_iconAltas) == false && string.IsNullOrEmpty(args.m_dialogData.m_iconPath) == false)
		{
			TT2Helper.LoadSprite(m_icon, args.m_dialogData.m_iconPath, args.m_dialogData.m_iconAltas);
		}
	}
}
