/*
 * Shows its canvas group only once the businessman function is open. It checks on awake and again
 * whenever a new function opens.
 */
using UnityEngine;

public class UIBusinessmanShowHideWithCount : UIBase
{
	public CanvasGroup m_canvasGroup;

	public UIDrawer m_businessmanDrawer;

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.OpenNewFunc, new GameEventHandle(this.ShowSelf))
		};
	}

	protected override void OnAwaked()
	{
		this.ShowSelf(null);
	}

	private bool ShowSelf(IEvent evt = null)
	{
		if (Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.Businessman))
		{
			TT2Helper.Show(this.m_canvasGroup);
		}
		else
		{
			TT2Helper.Hide(this.m_canvasGroup);
		}
		return true;
	}
}
