/*
 * Pages through the saved businessman entries one card at a time. OnShowed sorts the saved list by
 * series id and copies it into m_changeDatas. It then builds a centred card for m_index and one
 * page dot per entry with its red point, and selects the current dot. The left and right handlers
 * registered in OnAwaked move m_index by one, select the matching dot and re-check both buttons;
 * they then send the old card off and spawn a new one offset by its m_length. The handlers share
 * m_index, m_item, m_dots and m_changeDatas with OnShowed, so it must fill them before any page
 * button is clicked.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Popout_BusinessmanUpgrade : PopoutBase
{
    public Transform m_parent;
    public UIBusinessmanUpgradeItem m_currentItemPrefab;
    /// <summary>
    /// Card currently shown; a new one replaces it on every page change, and OnShowed destroys it
    /// before building a fresh one.
    /// </summary>
    public UIBusinessmanUpgradeItem m_item;
    public Button m_left;
    public Button m_right;
    /// <summary>
    /// Position in m_changeDatas of the shown card; when OnShowed gets no target entry, it keeps
    /// the value from the previous show.
    /// </summary>
    private int m_index = 0;
    // 当前页面
    public TT2Grid m_pageGrid;
    public ToggleGroup m_group;
    private List<UIPageDot> m_dots = new List<UIPageDot>();

    /// <summary>
    /// Dot i, m_changeDatas[i] and saved entry i name the same businessman, because all three come
    /// from the same sorted list.
    /// </summary>
    private List<ObjBusinessmanData> m_changeDatas = new List<ObjBusinessmanData>();

    protected override void OnAwaked()
    {
        if (m_left)
        {
            m_left.onClick.AddListener(delegate ()
            {
                if (!m_left.interactable)
                    return;

                // Order matters: the index changes first, then the dot and buttons, then the card,
                // which reads m_changeDatas at the new index.
                m_index--;
                m_dots[m_index].m_toggle.isOn = true;

                UpdateBtn();

                // Held in a local so the delayed destroy acts on this card even after m_item
                // points to the new one.
                UIInfoBaseItem oldItem = m_item;
                if (oldItem != null)
                {
                    oldItem.GoRight();
                    // Destruction waits m_duration so the outgoing card's movement can finish
                    // before the object is removed.
                    new CommonTimer(oldItem.m_duration, null, false, delegate
                    {
                        GameObject.Destroy(oldItem.gameObject);
                    });
                }
                m_item = GameObject.Instantiate(m_currentItemPrefab, m_parent);
                // Starts the new card one m_length to the left, opposite the old card's GoRight,
                // before InitGoRight runs.
                m_item.transform.localPosition = new Vector3(-m_item.m_length, 0, 0);
                m_item.SetBusinessmanData(m_changeDatas[m_index]);
                m_item.InitGoRight();
            });
        }
        if (m_right)
        {
            m_right.onClick.AddListener(delegate ()
            {
                if (!m_right.interactable)
                    return;
                m_index++;
                m_dots[m_index].m_toggle.isOn = true;

                UpdateBtn();

                UIInfoBaseItem oldItem = m_item;
                if (oldItem != null)
                {
                    oldItem.GoLeft();
                    new CommonTimer(oldItem.m_duration, null, false, delegate
                    {
                        GameObject.Destroy(oldItem.gameObject);
                    });
                }
                m_item = GameObject.Instantiate(m_currentItemPrefab, m_parent);
                // Mirror of the left button: the new card starts at +m_length, and the old card
                // uses GoLeft.
                m_item.transform.localPosition = new Vector3(m_item.m_length, 0, 0);
                m_item.SetBusinessmanData(m_changeDatas[m_index]);
                m_item.InitGoLeft();
            });
        }
    }

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);

        ShowBusinessmanUpgrade_HandlerEventArgs arg = evt as ShowBusinessmanUpgrade_HandlerEventArgs;
        // Sorts the saved list itself in place, so the order also holds in the save data and for
        // the dots built below.
        Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_businessmanDatas.Sort((x1, x2) => x1.m_seriesId.CompareTo(x2.m_seriesId));

        // UIBusinessmanUpgradeItem针对的数据列表
        m_changeDatas.Clear();
        m_changeDatas.AddRange(Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_businessmanDatas);

        if (arg != null)
        {
            // IndexOf gives -1 when the requested entry is not in the list; the check below turns
            // that into the first page.
            m_index = m_changeDatas.IndexOf(arg.m_objBusinessmanData);
        }

        if (m_index < 0)
        {
            m_index = 0;
        }
        // The buttons depend only on m_index and m_changeDatas, both set above, so they can be
        // updated before the card and dots exist.
        UpdateBtn();

        if (m_item != null)
        {
            GameObject.Destroy(m_item.gameObject);
        }

        m_item = GameObject.Instantiate(m_currentItemPrefab, m_parent);
        m_item.transform.localPosition = Vector3.zero;
        m_item.SetBusinessmanData(m_changeDatas[m_index]);

        m_dots = m_pageGrid.CreateChildren<UIPageDot>(Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_businessmanDatas);
        for (int i = 0; i < m_dots.Count; i++)
        {
            m_dots[i].m_toggle.group = m_group;
            ObjBusinessmanData data = Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_businessman.m_businessmanDatas[i];
            bool pointShow = false;
            // A dot gets a red point when its entry is new, or when it is usable and the bag holds
            // at least the required count of its upgrade item. For example, needing 5 with 5 in
            // the bag shows it, while a required count of 0 never does.
            if (data.m_isNew)
            {
                pointShow = true;
            }
            else
            {
                if (data.IsUseful)
                {
                    int itemId = data.m_DATA.NEED_ITEM_ID;
                    int itemCount = data.m_DATA.NEED_ITEM_COUNT;
                    if (itemCount > 0)
                    {
                        if (Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(itemId) >= itemCount)
                        {
                            pointShow = true;
                        }
                    }
                }
            }
            TT2Helper.SetGameObjectActive(m_dots[i].m_redPoint.gameObject, pointShow);
        }
        foreach (var item in m_dots)
        {
            item.m_toggle.group = m_group;
        }
        // Keeps the selection inside the dot list; turning the dot on also hides its red point
        // through UIPageDot's listener, once that is registered.
        if (m_dots.Count > m_index)
        {
            m_dots[m_index].m_toggle.isOn = true;
        }
    }

    protected override void OnHided(IEvent evt)
    {
        base.OnHided(evt);
        // Lets UIPopoutButton_Businessman recompute its red point now that viewed entries may have
        // lost their new flag.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.UpdateRedPoint_NewBusinessman));
    }

    private void UpdateBtn()
    {
        if (m_left)
        {
            m_left.interactable = m_index > 0;
        }
        if (m_right)
        {
            // Right is enabled while a later entry exists. With 3 entries it works at index 0 and
            // 1 and is disabled at 2; with an empty list both buttons are disabled.
            m_right.interactable = m_index <= m_changeDatas.Count - 2;
        }
    }
}
