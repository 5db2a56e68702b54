/*
 * Models a wasteland plot that must be dug out to free its cell. Its prefab path, floor and
 * NowState depend on three things: whether its area is unlocked, whether the obstacle is still
 * locked, and whether the constructor found an unlock item in config. The constructor matches the
 * position against the unlock config, stores the dig timestamps and sets the floor.
 * UnlockWasteland starts a countdown. Update then waits for LeftTime to reach zero, marks the dig
 * finished, raises DigFinish and asks GameDataManager to unlock the cell.
 */
using UnityEngine;
using System;

public class BuildingData_Wasteland : BuildingData_Base
{
    //设置为未解锁
    public bool m_obsIsLock;

    /// <summary>
    /// 是否有解锁要求
    /// </summary>
    public bool CanUnLock
    {
        get
        {
            // All three must hold; m_unlockNeedItem stays null when the constructor finds no
            // config entry for this position.
            return TT2Helper.AreaIsUnlock(m_pos.areaId) && m_obsIsLock && m_unlockNeedItem != null;
        }
    }

    public override string PrefabPath
    {
        get
        {
            // 对应的区域线是锁定的
            if (!TT2Helper.AreaIsUnlock(m_pos.areaId))
            {
                return m_BUILDING_DATA.m_obsLockPrefabPath;
            }
            // An obstacle that is already unlocked uses the same can-unlock prefab as one that is
            // ready to unlock.
            if (!m_obsIsLock)
            {
                return m_BUILDING_DATA.m_obsCanUnlockPath;
            }
            if (m_obsIsLock && CanUnLock)
            {
                return m_BUILDING_DATA.m_obsCanUnlockPath;
            }
            // Reached by a locked obstacle with no unlock requirement in an unlocked area.
            return m_BUILDING_DATA.m_obsLockPrefabPath;

        }
    }

    //开的配置数据
    public UNLOCK_WASTELAND_DATA m_DATA;

    [NonSerialized]
    public ItemData m_unlockNeedItem;

    public bool m_digFinish;

    public int m_digStartTimeStamp;
    public int m_digFinishTimeStamp;

    /// <summary>
    /// 剩余时间
    /// </summary>
    public int LeftTime
    {
        get
        {

            // Clamped at 0, so once the finish time has passed the value stays 0 instead of going
            // negative.
            return Mathf.Clamp(m_digFinishTimeStamp - TimeHelper.GetTimeStamp(), 0, int.MaxValue);
        }
    }

    /// <summary>
    /// 地块的进度条表现
    /// 实际上是一个倒计时的反着
    /// </summary>
    public float ProgressBar
    {
        get
        {
            // Remaining time over the work period, so the value falls from 1 to 0 as digging
            // proceeds: with WORK_PERIOD 300 and 75 left, the result is 0.25.
            return ((float)LeftTime) / ((float)m_DATA.WORK_PERIOD);
        }
    }

    public EWastState NowState
    {
        get
        {
            EWastState state = EWastState.None;
            if (!TT2Helper.AreaIsUnlock(m_pos.areaId))
            {
                // While still locked, area 2 is reported as a locked, non-unlockable obstacle
                // instead of AreaLock; UpdateFloor gives both states the same floor.
                if (m_pos.areaId == 2)
                {
                    state = EWastState.AreaUnlock_ObsLock_CantUnlock;
                }
                else
                {
                    state = EWastState.AreaLock;
                }
            }
            else
            {
                if (!m_obsIsLock)
                {
                    state = EWastState.AreaUnlock_ObsUnlock;
                }
                else
                {
                    if (CanUnLock)
                    {
                        state = EWastState.AreaUnlock_ObsLock_CanUnlock;
                    }
                    else
                    {
                        state = EWastState.AreaUnlock_ObsLock_CantUnlock;
                    }
                }
            }
            return state;

        }
    }

    public BuildingData_Wasteland(CellPosition pos,int prefabId
        , bool obsIsLock, int digStartTimeStamp, int digEndTimeStamp) :
        base(pos, prefabId)
    {
        m_obsIsLock = obsIsLock;

        // Linear scan in which the first entry whose X/Z matches wins; with no match, m_DATA and
        // m_unlockNeedItem stay null.
        foreach (var item in DICT_UNLOCK_WASTELAND.Para)
        {
            // X,Z是server的坐标格式
            if (TT2Helper.EqualsPos(pos, item.Value.POS_X, item.Value.POS_Z))
            {
                m_DATA = item.Value;
                // 新建所需要的道具ItemData
                m_unlockNeedItem = new ItemData(item.Value.NEED_ITEM_ID, item.Value.NEED_ITEM_COUNT);
                break;
            }
        }

        m_digStartTimeStamp = digStartTimeStamp;
        m_digFinishTimeStamp = digEndTimeStamp;

        // Runs last because NowState reads m_obsIsLock and m_unlockNeedItem, which must be set
        // first.
        UpdateFloor();
    }

    /// <summary>
    /// 主逻辑
    /// </summary>
    public override void Update()
    {
        // 障碍物检测是否通过 ondig 已经计算过路径了
        if (!m_obsIsLock && !m_digFinish)
        {
            // m_digFinish makes the event and OnUnlockCell fire only once per plot.
            if (LeftTime <= 0)
            {
                m_digFinish = true;
                GameSystem.EventMgr.TriggerEvent(new DigFinish_HandlerEventArgs(this));
                UnitySingleton<GameDataManager>.Instance.OnUnlockCell(m_pos, true);
            }
        }
        
    }

    //手动解锁
    public void UnlockWasteland()
    {
        // Calling this on an already unlocked plot returns early, so the running timer is not
        // restarted.
        if(m_obsIsLock==false)
        {
            return;
        }

        m_obsIsLock = false;
        m_digStartTimeStamp = TimeHelper.GetTimeStamp();
        // Example: a start of 1000 with WORK_PERIOD 300 gives a finish at 1300.
        m_digFinishTimeStamp = m_digStartTimeStamp + (int)m_DATA.WORK_PERIOD;
    }

    public override void UpdateFloor()
    {
        // Locked or non-unlockable states use floor constant 21001; can-unlock or unlocked states
        // use floor constant 21002.
        switch (NowState)
        {
            case EWastState.AreaLock:
            case EWastState.AreaUnlock_ObsLock_CantUnlock:
                m_BUILDING_DATA.SetFloor(DICT_SERVER_CONSTANT.Para[21001].VALUE1);
                break;
            case EWastState.AreaUnlock_ObsLock_CanUnlock:
            case EWastState.AreaUnlock_ObsUnlock:
                m_BUILDING_DATA.SetFloor(DICT_SERVER_CONSTANT.Para[21002].VALUE1);
                break;
            default:
                break;
        }
    }
}
