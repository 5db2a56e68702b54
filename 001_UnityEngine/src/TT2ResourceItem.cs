/*
 * Shows the bag count of one item. The count is read from the save record on wake, then updated by
 * the UpdateItemCount event. That event carries changes for every item, so the handler ignores any
 * id other than m_itemId.
 */
using UnityEngine;
using UnityEngine.UI;

public class TT2ResourceItem : UIBase
{
	public Animation m_reduceAnimation;

	public EItemId m_itemId;

	public Text m_countTx;

	public Text m_reductCountPrefab;

	protected override void OnAwaked()
	{
		TT2Helper.SetText(this.m_countTx, Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(this.m_itemId));
	}

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.UpdateItemCount, new GameEventHandle(this.UpdateItemCount))
		};
	}

	private bool UpdateItemCount(IEvent args)
	{
		UpdateItemCount_HandlerEventArgs updateItemCount_HandlerEventArgs = (UpdateItemCount_HandlerEventArgs)args;
		if (updateItemCount_HandlerEventArgs.m_id == (int)this.m_itemId)
		{
			TT2Helper.SetText(this.m_countTx, updateItemCount_HandlerEventArgs.m_count);
		}
		return true;
	}
}
