/*
 * Shows how many people a single map area needs to unlock. SetData stores the area id, and each
 * UpdatePeopleCount event writes that area's UNLOCK_PEOPLE_COUNT from the area table into the
 * text. If the id is not in the table, the text stays at 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class AreaPeopleTips : UIBase
{
	public Text m_peopleText;

	public int m_areaId;

	protected override SysEventData[] GetUIEventMap()
	{
		return new SysEventData[]
		{
			new SysEventData(EEventType.UpdatePeopleCount, new GameEventHandle(new Func<IEvent, bool>(this.UpdatePeopleCount)))
		};
	}

	public void SetData(int areaId)
	{
		this.m_areaId = areaId;
	}

	private bool UpdatePeopleCount(IEvent evt)
	{
		// Reset first, so an id missing from the table shows 0 rather than the previous value.
		TT2Helper.SetText(this.m_peopleText, "0");
		foreach (KeyValuePair<int, MAP_AREA_DATA> current in DICT_MAP_AREA.Para)
		{
			if (this.m_areaId == current.Key)
			{
				TT2Helper.SetText(this.m_peopleText, "{0}", new object[]
				{
					current.Value.UNLOCK_PEOPLE_COUNT
				});
				break;
			}
		}
		return true;
	}
}
