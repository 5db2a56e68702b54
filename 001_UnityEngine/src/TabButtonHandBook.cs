/*
 * Tab button for the handbook that shows a red dot when its category holds an item the save marks
 * as new. FillData builds the category's id list from the data tables according to the tab index,
 * records the first new id it finds, and refreshes the dot. An OnHandBookSelect event removes the
 * selected item's id and refreshes the dot again. The listener is added in Awake and detached in
 * OnDestroy, so a destroyed tab receives no events.
 */
using System.Collections;
using System.Collections.Generic;

public class TabButtonHandBook : DaldanexTabItem
{
    public DaldanexLabel m_label;
    public UISprite m_redDot;
    /// <summary>
    /// Ids of new items this tab has seen; entries are removed only by OnClick_SelectItem.
    /// </summary>
    List<int> m_newItems = new List<int>();
    void Awake()
    {
        GameSystem.EventMgr.AddListener((int)EGameEventID.OnHandBookSelect, OnClick_SelectItem);
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)EGameEventID.OnHandBookSelect, OnClick_SelectItem);
    }
    public override void FillData(IList data, int index)
    {
        // The tab label is the ToString of the data entry at index.
        m_label.Text = data[index].ToString();
        // The tab position (index + 1) picks the source. Position 1 takes tile prefabs with a
        // non-zero handbook type, and 4 takes every scene key. Positions 6 and 7 take items of
        // type 11 and 12. Position 5 takes every level's reward actions, and 2 and 3 take level
        // reward behaviors filtered by behavior type. Any other position loops over the levels
        // without adding ids.
        List<int> idList = new List<int>();
        //选择面板数据
        if ((index + 1) == 1)
        {
            foreach (var tile in DICT_TILE_PREFAB.Para)
            {
                if (tile.Value.HANDBOOK_TYPE != 0)
                {
                    idList.Add(tile.Value.ID);
                }
            }
        }
        else if ((index + 1) == 4)
        {
            idList.AddRange(DICT_SCENES.Para.Keys);
        }
        else if ((index+1) == 6)
        {
            foreach (var item in DICT_ITEMS.Para)
            {
                if (item.Value.TYPE == 11)
                {
                    idList.Add(item.Value.ID);
                }
            }
        }
        else if ((index+1) == 7)
        {
            foreach (var item in DICT_ITEMS.Para)
            {
                if (item.Value.TYPE == 12)
                {
                    idList.Add(item.Value.ID);
                }
            }
        }
        else
        {
            foreach (var level in DICT_LEVELS.Para)
            {
                if ((index + 1) == 5)
                {
                    idList.AddRange(level.Value.REWARD_ACTION);
                }
                else
                {
                    TILE_BEHAVIOR_PREFAB_DATA behaviorData = null;
                    for (int i = 0; i < level.Value.REWARD_BEHAVIOR.Length; i++)
                    {
                        TileBehaviorType tileBehaviorType = TileBehaviorType.NormalPath;
                        int handbookID = level.Value.REWARD_BEHAVIOR[i];
                        // A behavior id missing from the table keeps NormalPath, which matches
                        // neither branch below, so it is not listed.
                        if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(handbookID, out behaviorData))
                        {
                            tileBehaviorType = (TileBehaviorType)behaviorData.TYPE;
                        }

                        //金币、条件、道具
                        if (tileBehaviorType == TileBehaviorType.Coins ||
                           tileBehaviorType == TileBehaviorType.Condition ||
                           tileBehaviorType == TileBehaviorType.Tools)
                        {
                            if ((index + 1) == 2)
                            {
                                idList.Add(handbookID);
                            }

                        }
                        //怪物、Boss、精英、障碍物
                        else if (tileBehaviorType == TileBehaviorType.Monster ||
                                tileBehaviorType == TileBehaviorType.Boss ||
                                tileBehaviorType == TileBehaviorType.SnowMan ||
                                tileBehaviorType == TileBehaviorType.Block)
                        {
                            if ((index + 1) == 3)
                            {
                                idList.Add(handbookID);
                            }
                        }
                    }
                }
            }


        }
        // Stops at the first new entry, so m_newItems holds at most one id per fill, and then
        // runs the red-dot check below.
        for (int i = 0; i < idList.Count; i++)
        {
            var item = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(idList[i]);
            if (item != null && item.IsNew)
            {
                m_newItems.Add(idList[i]);
                break;
            }
        }
        CheckRedDotShow();
    }

    /// <summary>
    /// 检查最终红点图标是否需要显示
    /// </summary>
    private void CheckRedDotShow()
    {
        // The dot shows if any recorded id is still marked new in the bag. For example, ids [12]
        // with item 12 no longer new hides the dot.
        if (m_newItems.Count != 0)
        {
            for (int i = 0; i < m_newItems.Count; i++)
            {
                var item = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(m_newItems[i]);
                if (item.IsNew)
                {
                    m_redDot.gameObject.SetActive(true);
                    return;
                }
            }
        }

        m_redDot.gameObject.SetActive(false);
    }


    /// <summary>
    /// Handler for OnHandBookSelect. It runs for every tab, and each tab drops the id only if it
    /// recorded it.
    /// </summary>
    private bool OnClick_SelectItem(IEvent evt)
    {
        HandBookItem item = (HandBookItem)evt.GetParam1();

        if (item!=null&&m_newItems.Contains(item.m_ID))
        {
            m_newItems.Remove(item.m_ID);
        }
        CheckRedDotShow();
        return true;
    }
}
