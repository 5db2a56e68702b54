/*
 * Runs the map's area-unlock UI: a single unlock button at the current area's sign cell, and
 * particle effects marking the buildings of the next area. Unlock events refresh the button, and
 * the hide-UI and show-UI events set and clear m_isUnlockingArea. The show-fx event, or the timer
 * made in InitSelf, plays the next-area effects. UpdateAreaBtn creates or removes the button
 * depending on whether an area can be unlocked, and refreshes the wasteland model at the sign
 * cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMapAreaMgr : UIBase, IInitSelf
{
    // 是否仍在解锁区域中
    public bool m_isUnlockingArea = false;

    /// <summary>
    /// The m_unlock area parent.
    /// </summary>
    public RectTransform m_unlockParent;

    /// <summary>
    /// The m_unlock area btn prefab.
    /// </summary>
    public UIMapAreaUnlockBtn m_unlockAreaPrefab;

    /// <summary>
    /// Created once from the prefab and then reused; destroyed when no area can be unlocked.
    /// </summary>
    private UIMapAreaUnlockBtn m_unlockAreaItem;

    public UIMapAreaUnlockBtn UnlockAreaItem
    {
        get { return m_unlockAreaItem; }
    }

    private CommonTimer m_timer;

    #region IEvents

    private bool OnShowMapAreaFx(IEvent evt)
    {
        ShowNextUnlockArea();
        return false;
    }

    #endregion

    #region IInitSelf interface

    public void InitSelf()
    {
        UpdateAreaBtn();
        // The timer's callback replays the next-area effects; ShowNextUnlockArea sets its interval
        // from each effect's duration.
        m_timer = new CommonTimer((x) =>
        {
            ShowNextUnlockArea();
        });
    }

    /// <summary>
    /// 显示解锁区域的动画特效
    /// </summary>
    private void ShowNextUnlockArea()
    {
        // No effects are shown while a tutorial is running.
        if (TT2ControlCenter.Instance.m_teacherMgr != null && TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            return;
        }
        if (Singleton<GameSaver>.Instance.Recoder.m_map.m_area.HasNextArea())
        {
            List<BuildingObj_Base> list = TT2ControlCenter.Instance.m_buildingMgr.GetBuildingObjsByAreaId(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.GetNextAreaId());
            foreach (BuildingObj_Base building in list)
            {
                GameObject go = UnitySingleton<ObjectManager>.Instance.InstantiateObject(EFxType.Fx_Unlocking_Area);
                if (go)
                {
                    go.transform.localPosition = building.m_buildingData.m_pos.m_localPosition;
                    ParticleSystem ps = go.GetComponent<ParticleSystem>();
                    if (ps)
                    {
                        ps.Play();

                        if (m_timer != null)
                        {
                            // Each effect played overwrites the interval, so the last building's
                            // effect duration times constant 7001 decides it.
                            m_timer.m_interval = ps.main.duration * DICT_SERVER_CONSTANT.Para[7001].VALUE1;
                        }

                        // Each effect is stopped and released through ObjectManager after its
                        // duration times constant 7002, measured on scaled game time because
                        // useUnscaled is false.
                        float delay = ps.main.duration * DICT_SERVER_CONSTANT.Para[7002].VALUE1;
                        bool useUnscaled = false;
                        new CommonTimer(delay, null, useUnscaled, () =>
                        {
                            ps.Stop();
                            UnitySingleton<ObjectManager>.Instance.ReleaseObject(go, 3,
                                false, true);
                        });
                    }
                }
            }
        }
    }

    #endregion

    #region UI Handles

    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData(EEventType.UnlockMapArea, UnlockMapArea),
            new SysEventData(EEventType.UnlockMapAreaHideUI, UnlockMapEnv),
            new SysEventData(EEventType.UnlockMapAreaShowUI, UnlockEnvFinish),
            new SysEventData(EEventType.ShowMapAreaFx, OnShowMapAreaFx),
        };
    }

    /// <summary>
    /// Unlocks the map area.
    /// </summary>
    private bool UnlockMapArea(IEvent evt)
    {
        UpdateAreaBtn();
        return true;
    }

    private bool UnlockEnvFinish(IEvent evt)
    {
        m_isUnlockingArea = false;
        return true;
    }

    private bool UnlockMapEnv(IEvent evt)
    {
        // Set while the unlock sequence hides the UI; UnlockEnvFinish clears it on
        // UnlockMapAreaShowUI.
        m_isUnlockingArea = true;
        return true;
    }


    #endregion

    /// <summary>
    /// Updates the area button.
    /// </summary>
    public void UpdateAreaBtn()
    {
        // The button is removed when the map reports no unlockable area or there is no next-area
        // data.
        if (!TT2ControlCenter.Instance.m_mapData.CanUnlockArea() ||
            Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_NEXT_DATA == null)
        {
            if (m_unlockAreaItem != null)
            {
                Destroy(m_unlockAreaItem.gameObject);
            }
        }
        else
        {
            if (m_unlockAreaPrefab != null)
            {
                if (m_unlockAreaItem == null)
                {
                    // Instantiated only if no button exists. It is re-initialised on every
                    // refresh, so it moves to the current sign cell and recounts people.
                    m_unlockAreaItem = Instantiate(m_unlockAreaPrefab, m_unlockParent);
                }
                m_unlockAreaItem.Init();
                BuildingObj_Wasteland bWasteland;
                foreach (BuildingObj_Base buildingObj in TT2ControlCenter.Instance.m_buildingMgr.m_buildingObjs)
                {
                    // Only the first wasteland at the current area's sign cell, given by
                    // SIGN_POSITION[0] and [1], has its model updated.
                    if (buildingObj.m_buildingData.m_BUILDING_DATA.m_type == EBuildingType.Wasteland &&
                        TT2Helper.EqualsPos(buildingObj.m_buildingData.m_pos,
                            Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.SIGN_POSITION[0],
                            Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.SIGN_POSITION[1]))
                    {
                        bWasteland = buildingObj as BuildingObj_Wasteland;
                        bWasteland.UpdateModel();
                        break;
                    }
                }
            }
        }
    }
}
