/*
 * Title bar for a game state. On start it wires the return button, sets the title and rebuilds one
 * resource item for each item whose TYPE is 9. The title comes from the game system info table
 * keyed by m_type, or for the level map from the current chapter. When neither yields a title, the
 * label is hidden.
 */
using UnityEngine;

public class UITitlebar : UIBase 
{
	public DaldanexLabel			m_title;
	public UIButton			m_returnBtn;
	public UIGrid			m_resGrid;
	public UIResourceItem	m_resItemPrefab;

	public EGameStateType m_type;

	protected override void OnStarted ()
	{
		UIEvent ();

		ShowTitle ();

		ShowResources ();
	}

	private void UIEvent ()
	{
		UIEventListener.Get (m_returnBtn.gameObject).onClick = OnClicked_Close;
	}

	private void OnClicked_Close (GameObject go)
	{
		// Closing goes to the main home, except that the handbook, achievement and exchange shop
		// states return to the level map when the previous state was the level map.
		EGameStateType state = EGameStateType.MainHome;
        if (m_type == EGameStateType.HandBook || m_type == EGameStateType.Achievement || m_type == EGameStateType.ExchangeShop)
        {
            if (GameRoot.PreState == EGameStateType.LevelMap)
            {
                state = GameRoot.PreState;
            }
        }

		if (m_type == EGameStateType.LevelCustomRank)
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEvent.EGameEvent_SwitchUILevelCustomRankSelectPage, UILevelCustomRankType.MyCustomLevels));
		}

		GameRoot.SwitchToState(state);
	}

	private void ShowTitle ()
	{
		string title = string.Empty;
		GAME_SYSTEM_INFO_DATA gameSystemData = null;

		if (DICT_GAME_SYSTEM_INFO.Para.TryGetValue((int)m_type, out gameSystemData))
		{
			title = gameSystemData.NAME;
		}
		else if (m_type == EGameStateType.LevelMap)
		{
			title = DICT_CHAPTER.Para[Singleton<GameSaver>.Instance.Recoder.CurChapter].NAME;
		}

		if (!string.IsNullOrEmpty(title))
		{
			m_title.gameObject.SetActive(true);
			m_title.Text = title;
		}
		else
		{
			m_title.gameObject.SetActive(false);
		}
	}

	private void ShowResources ()
	{
		// DestroyImmediate removes children at once, so childCount drops each pass and only new
		// items remain when Reposition runs.
		while (m_resGrid.transform.childCount > 0)
		{
			DestroyImmediate(m_resGrid.transform.GetChild(0).gameObject);
		}

		foreach (ITEMS_DATA itemData in DICT_ITEMS.Para.Values)
		{
			if (itemData.TYPE == 9)
			{
				GameObject resItem = NGUITools.AddChild(m_resGrid.gameObject, m_resItemPrefab.gameObject, 5);
				UIResourceItem itemController = resItem.GetComponent<UIResourceItem>();
				itemController.Show(itemData.ID);
			}
		}
		m_resGrid.Reposition();
	}
}
