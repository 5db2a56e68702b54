/*
 * Keeps per-save tallies and lists of player activity, plus the set of functions unlocked by
 * finished lessons. Each tally is a public field that is serialized directly. An XML-ignored
 * property wraps it and clamps writes to zero or above. OnEnterGame rebuilds the unlocked set from
 * the teacher save's completion records, sending each function through AddFuncType. AddFuncType
 * drops duplicates, raises an event and asks the mission system to look for newly unlocked
 * missions. PlayerOperation counts only obstacle removal and the two wasteland operations.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

/// <summary>
/// 系统值数据
/// </summary>
[Serializable]
public class ObjSystemValue : ISaveData
{
    // 其他的成就数据
    [XmlIgnore] public int RefreshBusinessmanTimes { get { return m_refreshBusinessmanTimes; } set { m_refreshBusinessmanTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    /// <summary>
    /// Serialized backing field; writes through the property above are clamped to [0,
    /// int.MaxValue], so decrementing from 0 stores 0 rather than -1.
    /// </summary>
    public int m_refreshBusinessmanTimes = 0;
    [XmlIgnore] public int BuffAddValueTimes { get { return m_buffAddValueTimes; } set { m_buffAddValueTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_buffAddValueTimes;
    [XmlIgnore] public int RemoveObstacleTimes { get { return m_removeObstacleTimes; } set { m_removeObstacleTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_removeObstacleTimes = 0;
    [XmlIgnore] public int UnlockWasteland { get { return m_unlockWasteland; } set { m_unlockWasteland = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_unlockWasteland;
    [XmlIgnore] public int DigFinishWasteland { get { return m_digFinishWasteland; } set { m_digFinishWasteland = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_digFinishWasteland;
    [XmlIgnore] public int UpgradeBusinessmanTimes { get { return m_upgradeBusinessmanTimes; } set { m_upgradeBusinessmanTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_upgradeBusinessmanTimes;
    [XmlIgnore] public int UpgradeEquipmentTimes { get { return m_upgradeEquipmentTimes; } set { m_upgradeEquipmentTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_upgradeEquipmentTimes;
    [XmlIgnore] public int UseRageTimes { get { return m_useRageTimes; } set { m_useRageTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_useRageTimes;
    [XmlIgnore] public int MarketBuyTimes { get { return m_marketBuyTimes; } set { m_marketBuyTimes = Mathf.Clamp(value, 0, int.MaxValue); } }
    public int m_marketBuyTimes;
    public int m_completeEventTimes;
    /// <summary>
    /// Read-only and derived: returns the tally kept by the character event record, so nothing in
    /// this class changes it.
    /// </summary>
    [XmlIgnore] public int CompleteEventTimes { get { return Singleton<GameSaver>.Instance.Recoder.m_charEvent.CompleteEventTimes; } }
    /// <summary>
    /// Read-only: reads the completed-order count from the businessman system's order record.
    /// </summary>
    [XmlIgnore] public int CompleteOrderTimes { get { return Singleton<GameSaver>.Instance.Recoder.m_businessmanSys.m_order.m_completeOrderCount; } }

    /// <summary>
    /// 开启功能类型
    /// </summary>
    public List<ETeacherOpenFunctionType> m_openFuncs = new List<ETeacherOpenFunctionType>();
    /// <summary>
    /// 购物车累计购买物品
    /// </summary>
    public List<ItemData> m_buyItems = new List<ItemData>();
    /// <summary>
    /// 累计购买建筑
    /// </summary>
    public List<ItemData> m_buyBuildings = new List<ItemData>();
    /// <summary>
    /// 累计合并建筑
    /// </summary>
    public List<ItemData> m_combinateBuildings = new List<ItemData>();
    /// <summary>
    /// 开启过的公文包id
    /// </summary>
    public List<ItemData> m_openBriefcase = new List<ItemData>();
    /// <summary>
    /// 市场购买
    /// </summary>
    public List<ItemData> m_marketBuyItem = new List<ItemData>();
    /// <summary>
    /// 采集记录
    /// </summary>
    public List<ItemData> m_harvestItems = new List<ItemData>();

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }

    /// <summary>
    /// Re-runs on every entry; repeating it is harmless because AddFuncType ignores functions
    /// already in m_openFuncs.
    /// </summary>
    public void OnEnterGame(int offlineSeconds)
    {
        ObjTeacherCompleteData completeData;
        TEACHER_DATA temp;

        for (int i = 0; i < Singleton<GameSaver>.Instance.Recoder.m_teacher.m_completeDatas.Count; i++)
        {
            completeData = Singleton<GameSaver>.Instance.Recoder.m_teacher.m_completeDatas[i];
            temp = null;
            // Completion ids with no table row are skipped without effect.
            if (DICT_TEACHER.Para.TryGetValue(completeData.m_teacherId, out temp))
            {
                for (int j = 0; j < temp.OPEN_FUNC.Length; j++)
                {
                    // Only positive OPEN_FUNC entries are treated as functions, so 0 or negative
                    // slots in the row unlock nothing.
                    if (temp.OPEN_FUNC[j] > 0)
                    {
                        AddFuncType((ETeacherOpenFunctionType)temp.OPEN_FUNC[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 开启新功能
    /// </summary>
    /// <param name="type"></param>
    public void AddFuncType(ETeacherOpenFunctionType type)
    {
        // Re-adding an existing function is a no-op: no second event and no second mission check.
        if (!m_openFuncs.Contains(type))
        {
            m_openFuncs.Add(type);
            GameSystem.EventMgr.TriggerEvent(new OpenNewFuncArgs(type));

           // Runs after the list is updated, so the mission check already sees the new function as
           // open.
           Singleton<GameSaver>.Instance.Recoder.m_mission.CheckUnlockNewMission();
        }
    }

    /// <summary>
    /// 是否包含该功能（ETeacherOpenFunctionType.None会返回true)
    /// </summary>
    /// <param name="openType"></param>
    /// <returns></returns>
    public bool ContainsFunc(ETeacherOpenFunctionType openType)
    {
        // None counts as always open, so anything gated on None is never locked.
        if (openType == ETeacherOpenFunctionType.None)
        {
            return true;
        }
        else
        {
            return m_openFuncs.Contains(openType);
        }
    }

    /// <summary>
    /// Each matching operation adds exactly one to its tally, whatever count is passed; other
    /// operation types change nothing here.
    /// </summary>
    public void PlayerOperation(EPlayerOperationType type, int id, double count, CellPosition pos)
    {
        switch (type)
        {
            case EPlayerOperationType.RemoveObstacle:
                RemoveObstacleTimes++;
                break;
            case EPlayerOperationType.UnlockWasteland:
                UnlockWasteland++;
                break;
            case EPlayerOperationType.DigFinishWasteland:
                DigFinishWasteland++;
                break;
            default:
                break;
        }
    }
}
