/*
 * A tab for one building series in the diamond shop. SetData_Inherit receives the series ID, finds
 * the highest-level unlocked building of the series and draws its icon, name and level on a
 * level-based background; for a locked series it draws the level-1 building with its unlock level.
 * Clicking broadcasts the series selection, which every tab receives to toggle its highlight, and
 * the selected tab also clears its series red point and raises ReddotChanged. The red point is
 * recomputed whenever either red point event fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIBuildingTypeIcon : UIPrefab
{
    public Button m_button;
    public Image m_buildingTypeIcon;
    public Text m_buildingTypeName;
    public Image m_locking;
    public Text m_lockingTx;
    public GameObject m_selectObj;

    public Image m_buildingTypeBg;
    public Sprite[] m_buildingTypeBgs;

    public Image m_redPoint;
    public Text m_level;

    [HideInInspector]
    public int m_buildingSeriesID;

    /// <summary>
    /// Listeners are registered in Awake and removed in OnDestroy, so each tab reacts to selections
    /// and red point updates for its whole lifetime.
    /// </summary>
    protected override void Awake()
    {
        GameSystem.EventMgr.AddListener((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, OnSelectType);
        GameSystem.EventMgr.AddListener((int)GameEventType.DiamondUnlockBuildingUpdateRedpoint, UpdateRedPoint);
        GameSystem.EventMgr.AddListener((int)GameEventType.CombinationUpdateRedPoint, UpdateRedPoint);
    }

    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, OnSelectType);
        GameSystem.EventMgr.DetachListener((int)GameEventType.DiamondUnlockBuildingUpdateRedpoint, UpdateRedPoint);
        GameSystem.EventMgr.DetachListener((int)GameEventType.CombinationUpdateRedPoint, UpdateRedPoint);
    }

    void Start()
    {
        m_button.onClick.AddListener(() =>
        {
            //发起选择建筑类型的事件
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventType.SelectBuildingTypeInDiamondBuildingUI, m_buildingSeriesID));
            // The click sends only the series ID, with no second parameter, and then calls
            // SaveToMemory.
            Singleton<GameSaver>.Instance.SaveToMemory();
        });
    }

    bool OnSelectType(IEvent evt)
    {
        int selectBuildingType = (int)evt.GetParam1();

        //设置选中状态
        TT2Helper.SetGameObjectActive(m_selectObj.gameObject, selectBuildingType == m_buildingSeriesID);

        //如果当前建筑类型需要展示红点，判断打开需要消除红点
        if (selectBuildingType == m_buildingSeriesID && Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.IsBuildingSeriesNeedShowRedPoint(m_buildingSeriesID))
        {
            // The red point is cleared only on the selected tab and only when its series is
            // flagged. CheckBuildingSeries updates the record, and ReddotChanged lets other red
            // point views such as UIDiamondBuildingButton refresh.
            TT2Helper.SetGameObjectActive(m_redPoint.gameObject, false);
            Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.CheckBuildingSeries(m_buildingSeriesID);

            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)GameEventType.ReddotChanged));
        }

        return false;
    }

    /// <summary>
    /// 设置一个种类的钻石建筑的数据
    /// </summary>
    /// <param name="datas">存储的是建筑系列ID</param>
    /// <param name="index">该建筑系列的数据索引</param>
    protected override void SetData_Inherit(IList datas, int index)
    {
        m_buildingSeriesID = (int)datas[index];
        // The background is chosen from this building's level before the unlock check, so it is
        // set for locked series too.
        int id = Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.GetMaxLevelUnlockBuildingIDWithSeriesID(m_buildingSeriesID);
        int level = TT2Helper.GetBuildingLevel(id);

        SetBuildingTypeBG(level);

        if (TT2Helper.GetSeriesIdIsUnlock(m_buildingSeriesID))
        {
            //已经解锁的系列显示下载解锁到的建筑
            TT2Helper.LoadSprite(m_buildingTypeIcon, TT2Helper.GetPrefabIcon(id));
            TT2Helper.SetText(m_buildingTypeName, TT2Helper.GetPrefabName(id));
            TT2Helper.SetGameObjectActive(m_locking.gameObject, false);

            TT2Helper.SetText(m_level, TT2Helper.GetBuildingLevel(id));
        }
        else
        {
            //解锁未解锁的系列显示一级
            int id1 = TT2Helper.GetBuildingLevel1IdBySeriesId(m_buildingSeriesID);
            TT2Helper.LoadSprite(m_buildingTypeIcon, TT2Helper.GetPrefabIcon(id1));
            TT2Helper.SetGameObjectActive(m_locking.gameObject, true);
            TT2Helper.SetText(m_lockingTx, "{0}级解锁", TT2Helper.GetBuildingUnlockLevel(id1));
        }

        UpdateRedPoint();
    }

    /// <summary>
    /// Levels 1 to 3 share the first sprite, and levels 4 to 7 map to sprites 1 to 4; for example,
    /// level 5 uses m_buildingTypeBgs[2]. Any other level leaves the current sprite unchanged.
    /// </summary>
    void SetBuildingTypeBG(int buildingLevel)
    {
        switch (buildingLevel)
        {
            case 1:
            case 2:
            case 3:
                m_buildingTypeBg.sprite = m_buildingTypeBgs[0];
                break;
            case 4:
                m_buildingTypeBg.sprite = m_buildingTypeBgs[1];
                break;
            case 5:
                m_buildingTypeBg.sprite = m_buildingTypeBgs[2];
                break;
            case 6:
                m_buildingTypeBg.sprite = m_buildingTypeBgs[3];
                break;
            case 7:
                m_buildingTypeBg.sprite = m_buildingTypeBgs[4];
                break;
        }
    }

    /// <summary>
    /// Shows the red point when the series itself is flagged. Otherwise it shows the point when any
    /// unlocked combination that is new, or has an unclaimed reward, lists this series, and the
    /// first such match ends the search.
    /// </summary>
    bool UpdateRedPoint(IEvent evt = null)
    {
        //如果存在新解锁的建筑，分类解锁消除
        if (Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.IsBuildingSeriesNeedShowRedPoint(m_buildingSeriesID))
        {
            TT2Helper.SetGameObjectActive(m_redPoint.gameObject, true);
        }
        else
        {
            //检查所有已解锁的系列
            foreach (var data in Singleton<GameSaver>.Instance.Recoder.m_combination.m_datas)
            {
                //如果当前是解锁的
                if (!data.m_lock)
                {
                    //并且是新解锁的，或存在未领取的奖励
                    if (data.m_isNew || !data.m_getReward)
                    {
                        //获取排列组合的数据
                        PERMUTATION_DATA combinationData = null;
                        if (DICT_PERMUTATION.Para.TryGetValue(data.m_id, out combinationData))
                        {
                            foreach (int seriesId in combinationData.BUILDING_SERIES_ID)
                            {
                                if (seriesId == m_buildingSeriesID)
                                {
                                    TT2Helper.SetGameObjectActive(m_redPoint.gameObject, true);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            TT2Helper.SetGameObjectActive(m_redPoint.gameObject, false);
        }
        return false;
    }
}
