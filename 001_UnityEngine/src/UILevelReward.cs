/*
 * Popup listing the rewards earned for passing a level. The reward-show event carries a list of
 * ids, and each id is sorted into behaviors, actions or scenes by which table contains it. The
 * panel shows only if at least one id matched. OnShowed clears earlier reward icons and builds one
 * icon per id from the prefab. Every hide raises the show-pop-frame event, so the level map raises
 * its next queued popup.
 */
using System.Collections.Generic;
using UnityEngine;
using TelmeDex;

public class UILevelReward : UIBase
{
    public DaldanexIcon m_rewardPrefab;
    public UIGrid m_grid;
    public UIButton m_confirmBtn;
    private List<int> m_rewardActions;
    private List<int> m_rewardBehaviors;
    private List<int> m_rewardScenes;

    #region VirtualFnc
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]{
            new SysEventData(EEventType.LevelMap_ShowLevelReward,ShowLevelRewards)  };
    }

    protected override void OnStarted()
    {
        UIEvent();
    }

    #endregion

    #region UI
    private void UIEvent()
    {
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = OnClick_HidePopFrame;//关闭界面
    }

    void OnClick_HidePopFrame(GameObject go)
    {
        Hide();
    }
    #endregion

    /// <summary>
    /// 显示通关关卡奖励
    /// 数据格式：
    ///       { 1 CODE_ACTIONS_DATA表ID
    ///         2 TILE_BEHAVIOR_PREFAB_DATA表ID
    ///         3 SCENES表ID}
    /// </summary>
    private bool ShowLevelRewards(IEvent evt)
    {
        m_rewardBehaviors = new List<int>();
        m_rewardActions = new List<int>();
        m_rewardScenes = new List<int>();
        // Must be a List<int>. A null list leaves the panel in whatever state it was in.
        List<int> rewards = (List<int>)evt.GetParam1();//奖励值列表

        if (rewards != null)
        {
            foreach (int reward in rewards)
            {
                // An id found in several tables is used once, in the first match: behaviors, then
                // actions, then scenes.
                if (DICT_TILE_BEHAVIOR_PREFAB.Para.ContainsKey(reward)) m_rewardBehaviors.Add(reward);
                else if (DICT_CODE_ACTIONS.Para.ContainsKey(reward)) m_rewardActions.Add(reward);
                else if (DICT_SCENES.Para.ContainsKey(reward)) m_rewardScenes.Add(reward);
            }

            if (m_rewardActions.Count > 0 || m_rewardBehaviors.Count>0 || m_rewardScenes.Count>0)
            {
                Show();
            }
            else
            {
                Hide();
            }
            // Empties the list object that came with the event once it has been sorted.
            rewards.Clear();
        }
        return false;
    }

    /// <summary>
    /// Items from earlier showings are removed before the current rewards are added.
    /// </summary>
    protected override void OnShowed(IEvent evt = null)
    {
        // Walks backward because children are detached during the loop. The prefab and children
        // without a DaldanexIcon are kept.
        for (int i = m_grid.transform.childCount - 1; i >= 0; i--)
        {
            Transform child = m_grid.transform.GetChild(i);
            if (child == m_rewardPrefab.transform || child.GetComponent<DaldanexIcon>() == null) continue;
            // Detaching first keeps the object out of Reposition, since Destroy only removes it at
            // the end of the frame.
            child.parent = null;
            Destroy(child.gameObject);
        }

        foreach (int id in m_rewardActions)
        {
            CODE_ACTIONS_DATA data = DICT_CODE_ACTIONS.Para[id];
            CreateRewardItem(data.NAME, data.ICON, m_grid.transform);
        }

        foreach (int id in m_rewardBehaviors)
        {
            TILE_BEHAVIOR_PREFAB_DATA data = DICT_TILE_BEHAVIOR_PREFAB.Para[id];
            CreateRewardItem(data.NAME, data.ICON_REWARD, m_grid.transform);
        }
        foreach(int id in m_rewardScenes)
        {
            SCENES_DATA data = DICT_SCENES.Para[id];
            CreateRewardItem(data.NAME, data.ITEM_ICON, m_grid.transform);
        }
        // Lays out the new icons, which were only parented and scaled when they were created.
        m_grid.Reposition();
    }

    protected override void OnHided(IEvent evt = null)
    {
        // Raised on every hide, including the Hide call made when no reward matched, so the level
        // map's popup queue keeps moving.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.LevelMap_ShowPopFrame));
    }

    /// <summary>
    /// 奖励区域的单个块
    /// </summary>
    private void CreateRewardItem(string name, string iconPath, Transform grid)
    {
        DaldanexIcon newReward = Instantiate(m_rewardPrefab);
        newReward.Name = name;
        newReward.IconPath = iconPath;
        newReward.gameObject.SetActive(true);
        newReward.transform.parent = grid;
        newReward.transform.localScale = Vector3.one;
        // Rewards carry no count, so the count label is hidden.
        newReward.m_countLabel.gameObject.SetActive(false);
    }
}
