/*
 * Shows housed people, factory job posts and working people (the smaller of the two) as three
 * fills on one shared slider. On each UpdateRoleCount event UpdateCount reads the saved counts and
 * picks the slider scale. The scale comes from the current area's unlock requirement, or from the
 * largest count rounded up to the next ten. Each fill is then sized in turn by pointing the slider
 * at it, and the fills are reordered so smaller bars draw over larger ones. Buttons open a tips
 * panel or pan the camera to the next area's sign. A floating population reward is offered when
 * people equal jobs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameSystem;
using DG.Tweening;
public class UIPeopleAndJobCount : MonoBehaviour
{
    public Slider m_slider;
    public Button m_peopleButton;
    public Button m_jobButton;
    public Button m_unlockAreaTargetButton;
    public PeopleAndJobCountItem m_peopleCountItem;
    public PeopleAndJobCountItem m_jobCountItem;
    public PeopleAndJobCountItem m_workingPeopleCountItem;
    public Text m_maxValueTx;
    public UIPeopleAndJobCountTips m_tips;
    public DOTweenAnimation m_unlockAreaTargetAnim;
    public GameObject m_unlockAreaFx;
    public UIPopulationRewardTips m_uiPopulationRewardTips;

    /// <summary>
    /// Slider maximum and max-value label. It holds the unlock requirement when an area is pending,
    /// otherwise the rounded-up largest count.
    /// </summary>
    int m_baseCount;
    MAP_AREA_DATA m_unlockMapAreaData;
    public int m_countOffset = 3;
    /// <summary>
    /// The three fills' original sibling slots, sorted ascending in Awake and handed out again
    /// after each update, largest count first.
    /// </summary>
    List<int> m_fillSiblingIndexs = new List<int>();

    private void Awake()
    {
        m_countItems.Add(m_peopleCountItem);
        m_countItems.Add(m_jobCountItem);
        m_countItems.Add(m_workingPeopleCountItem);

        foreach(var countItem in m_countItems)
        {
            m_fillSiblingIndexs.Add(countItem.SlibingIndex);
        }
        m_fillSiblingIndexs.Sort();

        GameSystem.EventMgr.AddListener(EEventType.UpdateRoleCount, UpdateCount);
    }

    private void Start()
    {
        m_peopleButton.onClick.AddListener(OnClick_ShowPeopleCountTips);
        m_jobButton.onClick.AddListener(OnClick_ShowJobCountTips);
        m_unlockAreaTargetButton.onClick.AddListener(OnClick_ShowUnlockAreaTarget);
    }

    // 点击群众看板 
    void OnClick_ShowPeopleCountTips()
    {
        m_tips.SetData(UIPeopleAndJobCountTips.Type.People, m_peopleCountItem.m_obj , m_peopleCountItem.PeopleCount, m_jobCountItem.PeopleCount);
    }

    // 点击工作看板 
    void OnClick_ShowJobCountTips()
    {
        m_tips.SetData(UIPeopleAndJobCountTips.Type.Job, m_jobCountItem.m_obj, m_jobCountItem.PeopleCount, m_peopleCountItem.PeopleCount);
    }

    // 点击移动至解锁阵地 
    void OnClick_ShowUnlockAreaTarget()
    {
        // Nothing happens until UpdateCount has found an area that still has a next area.
        if (m_unlockMapAreaData != null)
        {
            // Once enough people are housed and no teaching runs, the camera pans to the area's
            // sign, with a tip if an earlier plot or a new stage blocks the unlock. Otherwise the
            // tips panel shows the requirement against the current people count.
            if (m_peopleCountItem.PeopleCount >= m_unlockMapAreaData.UNLOCK_PEOPLE_COUNT
                && !TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
            {
                GameSystem.EventMgr.TriggerEvent(new Camera_SetLookAtPosition_EventArgs(new CellPosition(m_unlockMapAreaData.SIGN_POSITION[0], m_unlockMapAreaData.SIGN_POSITION[1]).m_localPosition));
                if(!TT2ControlCenter.Instance.m_mapData.CanUnlockArea())
                {
                    TT2Helper.ShowTips("需要开垦完前面的地块才能解锁");
                }
                else if (TT2ControlCenter.Instance.m_mapData.CanUnlockStage())
                {
                    TT2Helper.ShowTips("需要先解锁新场景");
                }
            }
            else
            {
                m_tips.SetData(UIPeopleAndJobCountTips.Type.UnlockAreaTarget, m_unlockAreaTargetButton.transform, m_baseCount, m_peopleCountItem.PeopleCount);
            }
        }
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(EEventType.UpdateRoleCount, UpdateCount);
    }

    /// <summary>
    /// Event-handler form. The parameterless call inside binds to the overload below, because C#
    /// prefers a candidate that needs no default arguments; the false return is passed back to the
    /// event manager.
    /// </summary>
    bool UpdateCount(IEvent evt = null)
    {
        UpdateCount();
        return false;
    }

    // 更新滑动条状态 
    void UpdateCount()
    {
        int jobCount = 0;
        int peopleCout = 0;
        int workingCount = 0;
        jobCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_factoryPostCount;
        peopleCout = Singleton<GameSaver>.Instance.Recoder.m_map.m_housePeopleCount;
        // For example, 12 housed people and 8 posts give 8 working.
        workingCount = Math.Min(peopleCout, jobCount);

        m_jobCountItem.SetPeopleCount(jobCount);
        m_peopleCountItem.SetPeopleCount(peopleCout);
        m_workingPeopleCountItem.SetPeopleCount(workingCount);

        // Target state is reset before scanning, so the button and its effects stay off when no
        // pending area is found.
        m_baseCount = 0;
        m_unlockMapAreaData = null;
        m_unlockAreaTargetAnim.DORewind();
        TT2Helper.SetGameObjectActive(m_unlockAreaFx.gameObject, false);
        m_unlockAreaTargetButton.interactable = true;
        m_unlockAreaTargetButton.image.raycastTarget = true;
        foreach (var mapArea in DICT_MAP_AREA.Para.Values)
        {
            // Only the current area is considered, and only if it has a following area. The effect
            // plays when its requirement is positive and already met.
            if ((Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_currentId == mapArea.ID) && mapArea.NEXT_ID != 0)
            {
                m_unlockMapAreaData = mapArea;
                m_baseCount = mapArea.UNLOCK_PEOPLE_COUNT;
                if (mapArea.UNLOCK_PEOPLE_COUNT > 0 && m_peopleCountItem.PeopleCount >= mapArea.UNLOCK_PEOPLE_COUNT)
                {
                    m_unlockAreaTargetAnim.DORestart();
                    TT2Helper.SetGameObjectActive(m_unlockAreaFx.gameObject, true);
                }
                break;
            }
        }

        // Reached when no pending area was found or its requirement is 0. The button is then
        // disabled and the scale is the largest count rounded up to the next ten: 23 gives
        // (2+1)*10 = 30, and exactly 30 gives 40.
        if(m_baseCount == 0)
        {
            m_unlockAreaTargetButton.interactable = false;
            m_unlockAreaTargetButton.image.raycastTarget = false;
            m_baseCount = Mathf.Max(jobCount, peopleCout, workingCount);
            m_baseCount = (m_baseCount / 10 + 1) * 10;
        }

        TT2Helper.SetText(m_maxValueTx, m_baseCount);

        m_slider.wholeNumbers = true;
        m_slider.maxValue = m_baseCount;

        // The slider value is set three times, so it ends on the job count; the order only decides
        // which fill each value lands in.
        SetValue(m_workingPeopleCountItem);
        SetValue(m_peopleCountItem);
        SetValue(m_jobCountItem);

        // 对降序列表重排序，并设置uiObj索引顺序 
        m_countItems.Sort((x,y)=> { return -x.PeopleCount.CompareTo(y.PeopleCount); });
        // After the descending sort, index 0 (the largest count) takes the smallest sibling index.
        // It draws first, and the smaller fills stay visible on top of it.
        for (int i = 0; i < m_countItems.Count; i++)
        {
            m_countItems[i].SlibingIndex = m_fillSiblingIndexs[i];
        }

        // The slider clamps values to its maximum, so two counts above the scale leave both
        // markers at the same end position. The smaller one is moved left by its own width; equal
        // counts leave both in place.
        if(m_peopleCountItem.PeopleCount > m_baseCount && m_jobCountItem.PeopleCount > m_baseCount)
        {
            if(m_peopleCountItem.PeopleCount > m_jobCountItem.PeopleCount) // 降序，favour控制的是小的那个群众 
            {
                Vector3 pos = m_jobCountItem.m_obj.localPosition;
                pos.x = pos.x - m_jobCountItem.m_rect.rect.size.x;
                m_jobCountItem.m_obj.localPosition = pos;
            }
            else if (m_peopleCountItem.PeopleCount < m_jobCountItem.PeopleCount)
            {
                Vector3 pos = m_peopleCountItem.m_obj.localPosition;
                pos.x = pos.x - m_peopleCountItem.m_rect.rect.size.x;
                m_peopleCountItem.m_obj.localPosition = pos;
            }
        }

        ShowPopulationReward();
    }

    // 处理每一个组件的 值 ，obj位置 
    void SetValue(PeopleAndJobCountItem item)
    {
        // The single slider sizes whichever fill is assigned here. The handle position after
        // setting the value is where that item's marker is placed.
        m_slider.fillRect = item.m_fill;
        m_slider.value = item.PeopleCount;
        item.SetObjPosition(m_slider.handleRect.position);
    }

    // 在出现奖励领取按钮 
    void ShowPopulationReward()
    {
        // Rewards destroy themselves when they land or are clicked; Unity's null check removes
        // those entries.
        m_rewards.RemoveAll(x=>x == null);
        // A reward is offered only when people equal jobs and the saved data allows one at that
        // population. It is spawned only if no live reward for the same population exists, so
        // repeated updates do not duplicate it.
        if (m_peopleCountItem.PeopleCount == m_jobCountItem.PeopleCount
            && Singleton<GameSaver>.Instance.Recoder.m_populationRewards.CanReceiveReward(m_peopleCountItem.PeopleCount)
            )
        {
            ObjPopulationRewardData reward = Singleton<GameSaver>.Instance.Recoder.m_populationRewards.GetRewardWithPopulation(m_peopleCountItem.PeopleCount);

            m_uiPopulationRewardTips.transform.position = m_peopleCountItem.m_obj.position;
            m_uiPopulationRewardTips.gameObject.SetActive(true);
            m_uiPopulationRewardTips.Show();
            if (!m_rewards.Exists(x=>x.m_reward.m_population == reward.m_population))
            {
                UIPopulationReward uiReward = Instantiate(m_populationRewardPrefab);
                m_rewards.Add(uiReward);
                uiReward.transform.SetParent(m_rewardsParent);
                uiReward.SetReward(reward);
            }
        }
        else
        {
            // Any other state closes both the count tips and the reward tip.
            m_tips.Hide();
            m_uiPopulationRewardTips.Hide();
        }
    }
    /// <summary>
    /// Filled in Awake with the three items and re-sorted by count on every update.
    /// </summary>
    List<PeopleAndJobCountItem> m_countItems = new List<PeopleAndJobCountItem>();
    List<UIPopulationReward> m_rewards = new List<UIPopulationReward>();
    public UIPopulationReward m_populationRewardPrefab;
    public Transform m_rewardsParent;
}

/// <summary>
/// One bar on the shared slider: a count with its label, the fill it sizes and the marker object
/// placed at the handle.
/// </summary>
[Serializable]
public class PeopleAndJobCountItem
{
    public Image m_icon;
    public RectTransform m_fill;
    public Text m_countTx;
    public Transform m_obj;
    public Type m_type;
    public RectTransform m_rect;
    int m_peopleCount;
    /// <summary>
    /// Read-only. SetPeopleCount is the only writer and also refreshes the label.
    /// </summary>
    public int PeopleCount { get => m_peopleCount;}
    /// <summary>
    /// Reads or writes the fill's place among its siblings, which sets the draw order of the fills.
    /// </summary>
    public int SlibingIndex { get => m_fill.GetSiblingIndex(); set => m_fill.SetSiblingIndex(value); }

    public void SetPeopleCount(int count)
    {
        m_peopleCount = count;
        TT2Helper.SetText(m_countTx, m_peopleCount);
    }

    public void SetObjPosition(Vector3 position)
    {
        // The marker is optional; without one, only the fill is shown.
        if(m_obj != null)
        {
            m_obj.position = position;
        }
    }
}
