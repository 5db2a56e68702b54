/*
 * Builds the action-type tabs of the left panel. It first gathers action counts, either from the
 * map data when the previous game state was the level map or from every action the bag holds. From
 * those counts it derives the distinct action types and creates one labelled tab per type. It then
 * maps type ids to tab components and passes the counts to the content component, whose SwitchType
 * runs when the tab changes. The last instance to wake is exposed through a static property.
 */
using UnityEngine;
using System.Collections.Generic;

//=================================
//HUI-动作列表面板 类
//=================================
public class UIActionListPanel : UILeftPanel
{

    [SerializeField]  public DaldanexTabSimple m_actionTypeTab;

    public Dictionary<int, UIActionTypeTab> m_uiActionTypeTabs;


    /// <summary>
    /// Set in Awake, so Instance stays null until a panel has woken, and a later panel replaces an
    /// earlier one.
    /// </summary>
    private static UIActionListPanel m_instance;
    public static UIActionListPanel Instance
    {
        get
        {
            return m_instance;
        }
    }
    void Awake()
    {
        m_instance = this;
    }

    public void CreateActionTypeTab(BattleMapController mapController)
    {
        List<int> tempActionType = new List<int>();
        var actionCounts = new List<ActionCount>();

        // From the level map, the map's own action list object is used. Otherwise the list is
        // built from the action table, keeping only ids found in the bag.
        if (GameRoot.PreState == EGameStateType.LevelMap)
        {
            actionCounts = mapController.MapData.Actions;
        }
        else
        {
            foreach (var actionId in DICT_CODE_ACTIONS.Para.Keys)
            {
                if (Singleton<GameSaver>.Instance.Recoder.Bag.FindItem(actionId) == null)
                {
                    continue;
                }

                var act = new ActionCount();
                act.ActionType = (CodeActionType)actionId;
                // Every action taken from the bag gets this fixed count.
                act.Count = 999;
                actionCounts.Add(act);
            }
        }

        //判断显示哪些TAB
        if (actionCounts.Count > 0)
        {
            // Collects each action's TYPE once, in first-seen order, so tab order follows the
            // action list; actions missing from the table are skipped. Example: actions of types
            // 2, 1, 2 give tabs for types 2 and 1.
            foreach (ActionCount act in actionCounts)
            {
                int actionType = (int)act.ActionType;
                CODE_ACTIONS_DATA codeActionPara;
                if (DICT_CODE_ACTIONS.Para.TryGetValue(actionType, out codeActionPara) 
                    && tempActionType.Contains(codeActionPara.TYPE) == false)
                {
                    tempActionType.Add(codeActionPara.TYPE);
                }
            }
        }
        else
        {
            // With no actions at all, every type in the action-type table gets a tab.
            foreach (CODE_ACTION_TYPE_DATA actionTypePara in DICT_CODE_ACTION_TYPE.Para.Values)
            {
                tempActionType.Add(actionTypePara.ID);
            }
        }

        //初始化完成Tab
        {
            List<string> itemStrList = new List<string>();

            for (int i = 0; i < tempActionType.Count; i++)
            {
                // Each collected TYPE must exist in the action-type table, or this indexer throws.
                itemStrList.Add(DICT_CODE_ACTION_TYPE.Para[tempActionType[i]].NAME);
            }

            m_actionTypeTab.SetTabs<UIActionTypeTab>(itemStrList, null);

            m_uiActionTypeTabs = new Dictionary<int, UIActionTypeTab>();
            // Created tabs are matched back to type ids by comparing their label text with each
            // type's NAME.
            foreach (var tab in m_actionTypeTab.GetTabs())
            {
                UIActionTypeTab uiTAB = tab.GetComponent<UIActionTypeTab>();
                if (uiTAB != null)
                {
                    for (int i = 0; i < tempActionType.Count; i++)
                    {
                        if (DICT_CODE_ACTION_TYPE.Para[tempActionType[i]].NAME == uiTAB.m_label.Text)
                        {
                            m_uiActionTypeTabs.Add(tempActionType[i], uiTAB);
                        }
                    }
                }
            }

            UIActionTypeContent actionTypeContent = m_actionTypeTab.m_content.GetComponent<UIActionTypeContent>();
            actionTypeContent.FillData(actionCounts);
            m_actionTypeTab.onSwitch = new DaldanexTabSimple.OnSwitch(actionTypeContent.SwitchType);
            // Set last, so the first tab is selected only after the content is filled and the
            // switch handler is attached.
            m_actionTypeTab.Index = 0;
        }
    }

}
