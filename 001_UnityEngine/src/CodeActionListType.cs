/*
 * Groups code action items under one type ID, and each item keeps a back reference to its group,
 * set when AddCodeActionItem adds it. Calling UpdateCount on an item refreshes the group's tab in
 * UIActionListPanel, which stays active only while some item in the group has a nonzero count. An
 * item must be added to a group before UpdateCount is called.
 */
using System.Collections.Generic;

public class CodeActionListType
{
	public int TypeID{ get; private set;}
	public List<CodeActionItem> CodeActionList{ get; private set;}

	public CodeActionListType(int id)
	{
        TypeID = id;
		CodeActionList = new List<CodeActionItem>();
	}

	public void AddCodeActionItem(CodeActionItem item)
	{
        item.SetTypeList(this);
		CodeActionList.Add(item);
	}

	public void UpdateCodeActionTypeTabState()
	{
		UIActionTypeTab actionTab = null;
		bool hasCountedAction = false;
		if (UIActionListPanel.Instance.m_uiActionTypeTabs != null && UIActionListPanel.Instance.m_uiActionTypeTabs.TryGetValue(TypeID, out actionTab))
		{
			foreach (CodeActionItem item in CodeActionList)
			{
				if (item.Count != 0)
				{
					hasCountedAction = true;
					break;
				}
			}
			Debugger.LogDebug("[ahin] UpdateCodeActionTypeTabState()   flag = {0}",hasCountedAction);
			actionTab.SetActive(hasCountedAction);
		}
	}
}

public class CodeActionItem
{
	public CODE_ACTIONS_DATA Data {get; private set;}

	public int Count{ get; set;}

	/// <summary>
	/// Returns an empty string when Data is null.
	/// </summary>
	public string Prefab {
		get {
			string prefab = "";
			if (Data != null)
            {
                prefab = Data.PREFAB;
            }
			return prefab;
		}
	}

	CodeActionListType m_typeList;

	public CodeActionItem(CODE_ACTIONS_DATA data, int count)
	{
		Data = data;
		Count = count;
	}
	public void UpdateCount(int count)
    {
        Count = count;
        m_typeList.UpdateCodeActionTypeTabState();
    }

    public void SetTypeList(CodeActionListType typeList)
    {
        m_typeList = typeList;
    }
}
