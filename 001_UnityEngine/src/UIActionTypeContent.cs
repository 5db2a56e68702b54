/*
 * Builds the action button palette. FillData sorts code-action rows into CodeActionListType
 * buckets, keyed by the order in which each TYPE first appears, then creates one button per item
 * under the grid with the same index. SwitchType shows only the grid at a given position. When the
 * count list is empty, every row of DICT_CODE_ACTIONS is added with a count of 99999.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIActionTypeContent : MonoBehaviour
{
    [SerializeField]
    UIGrid[] m_actionButtonGrids;

    /// <summary>
    /// Keys run 0, 1, 2 in order of first appearance, and each key doubles as the index into
    /// m_actionButtonGrids.
    /// </summary>
    Dictionary<int, CodeActionListType> m_datas = new Dictionary<int, CodeActionListType>();

    public void FillData(List<ActionCount> actionsCount)
    {
        int index = 0;
        
        if (actionsCount.Count > 0)
        {
            foreach (ActionCount data in actionsCount)
            {
                int type = (int)data.ActionType;
                int count = data.Count;
                // Indexes the table directly, so an action type missing from DICT_CODE_ACTIONS
                // throws.
                CODE_ACTIONS_DATA codeData = DICT_CODE_ACTIONS.Para[type];
                AddCodeAction(codeData, count, ref index);
            }
        }
        else
        {
            foreach (CODE_ACTIONS_DATA codeData in DICT_CODE_ACTIONS.Para.Values)
            {
                AddCodeAction(codeData, 99999, ref index);
            }
        }
        
        // Bucket i is laid out in grid i, so there must be at least as many grids as distinct
        // action types.
        for (int i = 0; i < m_datas.Count; i++)
        {
            CodeActionListType listType = null;
            if (m_datas.TryGetValue(i, out listType))
            {
                foreach (CodeActionItem actionData in listType.CodeActionList)
                {
                    CreateActionButton(actionData, m_actionButtonGrids[i].transform);
                    m_actionButtonGrids[i].Reposition();
                }
            }
        }
    }

    private void AddCodeAction(CODE_ACTIONS_DATA data, int codeCount, ref int index)
    {
        CodeActionItem actionItem = new CodeActionItem(data, codeCount);
        CodeActionListType item = null;

        // Linear search for a bucket with this TYPE. For example, rows of types 3, 1, 3 give key 0
        // for type 3 and key 1 for type 1.
        foreach (CodeActionListType listType in m_datas.Values)
        {
            if (listType.TypeID == data.TYPE)
            {
                item = listType;
            }
        }

        if (item == null)
        {
            item = new CodeActionListType(data.TYPE);
            m_datas.Add(index, item);
            // index is passed by ref so the next new type gets the next key.
            index++;
        }

        item.AddCodeActionItem(actionItem);
    }

    public void SwitchType(int actionType)
    {
        // The argument is compared with grid positions, which follow bucket order from FillData,
        // not table TYPE values; a value outside the range hides every grid.
        for (int i = 0; i < m_actionButtonGrids.Length; i++)
        {
            if (i == actionType)
            {
                m_actionButtonGrids[i].gameObject.SetActive(true);
            }
            else
            {
                m_actionButtonGrids[i].gameObject.SetActive(false);
            }
        }
    }

    void CreateActionButton(CodeActionItem actionData, Transform parent)
    {
        UIDragDropButton uiDragDropButtonRes = ResLoader.Load<UIDragDropButton>(actionData.Prefab);
        // If the prefab does not load, that item gets no button and nothing is reported.
        if (uiDragDropButtonRes != null)
        {
            UIDragDropButton uiDragDropButton = Instantiate<UIDragDropButton>(uiDragDropButtonRes);
            uiDragDropButton.CodeActionItem = actionData;
            uiDragDropButton.UpdateActionCount(actionData.Count);
            uiDragDropButton.Initilize();
            uiDragDropButton.transform.parent = parent;
            // Scale is reset after parenting because reparenting keeps world scale, which can
            // leave a different local scale.
            uiDragDropButton.transform.localScale = Vector3.one;
        }
    }
}
