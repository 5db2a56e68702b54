/*
 * Turns tutorial trigger conditions from a data table into a queue of tutorials to show, and hands
 * them out one at a time. InitSelf fills m_conditions, grouped by condition type, with entries
 * whose tutorial is not yet recorded as completed in the save data. Game code then calls the On*
 * methods, or raises the two subscribed events, as things happen. Each call tests only its own
 * condition group, queues the teacher ID of each satisfied entry in m_readyToShowTeachers, and
 * removes that entry so it fires at most once. Update takes the head of the queue whenever no
 * tutorial is running and announces it through the event manager.
 */
using System.Collections.Generic;
using UnityEngine;




/// <summary>
/// Scene-wide singleton that holds the pending tutorial conditions and the queue of tutorials
/// waiting to be shown.
/// </summary>
public class TeacherConditionMrg : UnitySingleton<TeacherConditionMrg>, IInitSelf
{
    /// <summary>
    /// Subscribes to people-count and item-count changes; OnDestroy detaches the same two handlers,
    /// so any new listener added here needs a matching detach there.
    /// </summary>
    public override void Awake()
    {
        GameSystem.EventMgr.AddListener(GameEvents.OnPeopleCountUpdate, OnPeopleCountUpdate);
        GameSystem.EventMgr.AddListener(GameEvents.UpdateItemCount, OnUpdateItem);
    }

    /// <summary>
    /// Polls every frame, so a queued tutorial starts on the first frame after the current one
    /// ends, and at most one starts per frame.
    /// </summary>
    void Update()
    {
        // The Instance check keeps this from touching m_teacherMgr before the control center
        // exists or after it is destroyed.
        if (TT2ControlCenter.Instance && !TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
        {
            if (m_readyToShowTeachers.Count > 0)
            {
                StartTeacher();
            }
        }
    }





    void OnDestroy()
    {
        GameSystem.EventMgr.DetachListener(GameEvents.OnPeopleCountUpdate, OnPeopleCountUpdate);
        GameSystem.EventMgr.DetachListener(GameEvents.UpdateItemCount, OnUpdateItem);
    }
    /// <summary>
    /// Must run before any On* trigger, because every trigger looks up m_conditions and does
    /// nothing when its group is absent or empty.
    /// </summary>
    public void InitSelf()
    {
        foreach (var item in DICT_TEACHER_CONDITIONS.Para.Values)
        {
            if (CheckTeacherIsCompleted(item.TEACHER_ID) == false)
            {
                // Groups are created lazily, so a condition type with no pending entries has no
                // key at all rather than an empty list.
                if (m_conditions.ContainsKey((ConditionType)item.TYPE) == false)
                {
                    m_conditions.Add((ConditionType)item.TYPE, new List<TEACHER_CONDITIONS_DATA>());
                }
                //先检查下再添加
                m_conditions[(ConditionType)item.TYPE].Add(item);
            }
        }
    }

    /// <summary>
    /// 教学完成判断
    /// </summary>
    /// <returns></returns>
    private bool CheckTeacherIsCompleted(int teacherID)
    {
        // A tutorial counts as completed only if its ID appears in the saved completion records; a
        // null from Find means it has not been done.
        if (Singleton<GameSaver>.Instance.Recoder.m_teacher.m_completeDatas.Find(x => x.m_teacherId == teacherID) != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// 开始教学,
    /// </summary>
    private void StartTeacher()
    {
        // Removes the head before the completion check, so an already completed ID is dropped from
        // the queue without being shown, and the next one is tried on a later frame.
        m_showingTeacher = m_readyToShowTeachers[0];
        m_readyToShowTeachers.RemoveAt(0);
        // Repeats the completion check because an ID can be queued and then finished before its
        // turn comes.
        if (CheckTeacherIsCompleted(m_showingTeacher) == false)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent(GameEvents.OnTeacherAvailable, m_showingTeacher));
            GameSystem.EventMgr.TriggerEvent(new SwitchBottomUI_HandlerEventArgs(EUIBottomType.BottomIcon));

        }
    }

    /// <summary>
    /// 教学完成
    /// </summary>
    /// <param name="teacherID"></param>
    public void FinishTeacher(int teacherID)
    {
        // Strips the finished tutorial from every condition group so no other trigger can queue it
        // again; Find removes only the first matching entry in each group.
        foreach (var item in m_conditions.Values)
        {
            TEACHER_CONDITIONS_DATA tmpData = item.Find(x => x.TEACHER_ID == teacherID);
            if (tmpData != null)
            {
                item.Remove(tmpData);
            }
        }
    }



    /// <summary>
    /// CONDITIONS[0] holds the building ID; the break means at most one tutorial is queued per
    /// unlock, the first matching one in table order.
    /// </summary>
    public void OnUnlockBuilding(int buildingID)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.UnlockBuilding, out tmpList))
        {
            // Matches are collected in a second list and removed afterwards, because removing from
            // tmpList inside its own foreach would throw.
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID = 0;
            foreach (var item in tmpList)
            {
                if (item.CONDITIONS[0] == buildingID)
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                    break;
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }


    }

    /// <summary>
    /// Queues every entry whose required level is reached; with entries at levels 5 and 10 and
    /// curLevel 7, only the level 5 entry is queued and removed, and the level 10 entry stays for a
    /// later call.
    /// </summary>
    public void OnLevelUp(int curLevel)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.Level, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID;
            foreach (var item in tmpList)
            {
                if (curLevel >= item.CONDITIONS[0])
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }
    }
    /// <summary>
    /// Integer form used by the event handler below; like OnLevelUp it queues and removes every
    /// entry whose threshold in CONDITIONS[0] is at or below the current count.
    /// </summary>
    public void OnPeopleCountUpdate(int curPeople)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.PeopleCount, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID = 0;
            foreach (var item in tmpList)
            {
                if (curPeople >= item.CONDITIONS[0])
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }

    }
    /// <summary>
    /// Same threshold rule as OnLevelUp, applied to the BusinessmanLevel group.
    /// </summary>
    public void OnUpdateBusinessmanLevel(int businessmanLevel)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.BusinessmanLevel, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID = 0;
            foreach (var item in tmpList)
            {
                if (businessmanLevel >= item.CONDITIONS[0])
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }


    }
    /// <summary>
    /// Same threshold rule as OnLevelUp, applied to the EquipmentLevel group.
    /// </summary>
    public void OnUpdateEquipmentLevel(int equipmentLevel)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.EquipmentLevel, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID = 0;
            foreach (var item in tmpList)
            {
                if (equipmentLevel >= item.CONDITIONS[0])
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }
    }
    public void OnUnlockMap()
    {
        // The area is read from save data, not passed in, so the save record must already hold the
        // new area when this is called.
        int curArea = Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_currentId;
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.UnlockMap, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID;
            foreach (var item in tmpList)
            {
                if (curArea == item.CONDITIONS[0])
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                    break;
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }
    }

    /// <summary>
    /// Each call queues the first pending entry in table order, whatever its CONDITIONS hold;
    /// repeated calls go through the group one entry at a time.
    /// </summary>
    public void OnObstacleShow()
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.Obstacle, out tmpList))
        {
            if (tmpList.Count > 0)
            {
                int outKeyID = tmpList[0].TEACHER_ID;
                TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);

                tmpList.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// CONDITIONS holds pairs of building series ID and required count, e.g. [3, 2, 7, 1] means at
    /// least two buildings of series 3 and one of series 7.
    /// </summary>
    public void OnBuildingCountUpdate(int buildingSeriesID)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.BuildingCount, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();

            foreach (var item in tmpList)
            {
                bool outFlag = false;
                // An entry is only checked when the updated series ID appears anywhere in its
                // CONDITIONS array.
                for (int i = 0; i < item.CONDITIONS.Length; i++)
                {
                    if (buildingSeriesID == item.CONDITIONS[i])
                    {
                        outFlag = true;
                        break;
                    }
                }
                if (outFlag)
                {
                    bool buildingCountFlag = true;
                    // Steps by two over the pairs; with the example above and one building of
                    // series 3 saved, 1 < 2 fails the entry and it stays pending.
                    for (int i = 0; i < item.CONDITIONS.Length; i += 2)
                    {
                        var buildingIDs = TT2Helper.GetBuildingIdsBySeries(item.CONDITIONS[i]);
                        // Counts saved buildings whose ID belongs to the series, so any building
                        // in the series counts toward the requirement.
                        int curBuildingCount = Singleton<GameSaver>.Instance.Recoder.m_map.m_buildingDatas.FindAll(x => buildingIDs.Contains(x.m_buildingId)).Count;
                        if (curBuildingCount < item.CONDITIONS[i + 1])
                        {
                            buildingCountFlag = false;
                            break;
                        }
                    }
                    if (buildingCountFlag)
                    {
                        var outKeyID = item.TEACHER_ID;
                        TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                        tmpList2.Add(item);
                        // Stops after the first satisfied entry, so a single update queues at most
                        // one tutorial.
                        break;
                    }
                }

            }

            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }
    }
    /// <summary>
    /// Like OnObstacleShow, takes only the first pending entry per call.
    /// </summary>
    public void OnCanHarvest()
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.CanHarvest, out tmpList))
        {
            if (tmpList.Count > 0)
            {
                int outKeyID = tmpList[0].TEACHER_ID;
                TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);

                tmpList.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Like OnObstacleShow, takes only the first pending entry per call.
    /// </summary>
    public void OnStartDigUp()
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.DigUp, out tmpList))
        {
            if (tmpList.Count > 0)
            {
                int outKeyID = tmpList[0].TEACHER_ID;
                TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);

                tmpList.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Queues the first entry whose CONDITIONS[0] equals the building ID; removing by index is safe
    /// here only because the loop breaks right after.
    /// </summary>
    public void OnRepairBuffBuilding(int buildingID)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.RepairBuff, out tmpList))
        {
            for (int i = 0; i < tmpList.Count; i++)
            {
                if (tmpList[i].CONDITIONS[0] == buildingID)
                {
                    int outKeyID = tmpList[i].TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);

                    tmpList.RemoveAt(i);
                    break;
                }
            }

        }
    }
    /// <summary>
    /// Like OnObstacleShow, takes only the first pending entry per call.
    /// </summary>
    public void OnUpdateMissionList()
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.MissionList, out tmpList))
        {
            if (tmpList.Count > 0)
            {
                int outKeyID = tmpList[0].TEACHER_ID;
                TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                tmpList.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Matches CONDITIONS[0] against the building type ID; the first match is queued and removed,
    /// and the break ends the loop before the shifted indices matter.
    /// </summary>
    public void OnFactoryStorageFull(int buildingTypeID)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.StorageFull, out tmpList))
        {
            if (tmpList.Count > 0)
            {
                for (int i = 0; i < tmpList.Count; i++)
                {
                    if (tmpList[i].CONDITIONS[0] == buildingTypeID)
                    {

                        int outKeyID = tmpList[i].TEACHER_ID;
                        TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);

                        tmpList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handler for the item-count event; returns false in every case.
    /// </summary>
    bool OnUpdateItem(IEvent evt)
    {
        UpdateItemCount_HandlerEventArgs args = evt as UpdateItemCount_HandlerEventArgs;
        int itemid = args.m_id;
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.ItemCount, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();
            int outKeyID;
            foreach (var item in tmpList)
            {
                // CONDITIONS[0] is the item ID and CONDITIONS[1] the required count in the bag,
                // e.g. [20, 5] fires once the bag holds five or more of item 20 when that item's
                // count changes.
                if (itemid == item.CONDITIONS[0] && Singleton<GameSaver>.Instance.Recoder.m_bag.GetItemCount(itemid) >= item.CONDITIONS[1])
                {
                    outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);
                    tmpList2.Add(item);
                }
            }
            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }

        return false;

    }
    /// <summary>
    /// Chains tutorials: CONDITIONS[0] names the tutorial that must finish first, and only the
    /// first entry waiting on it is queued.
    /// </summary>
    public void OnTeacherFinished(int lastTeacher)
    {
        List<TEACHER_CONDITIONS_DATA> tmpList = null;
        if (m_conditions.TryGetValue(ConditionType.TeacherFinished, out tmpList))
        {
            List<TEACHER_CONDITIONS_DATA> tmpList2 = new List<TEACHER_CONDITIONS_DATA>();

            foreach (var item in tmpList)
            {
                if (lastTeacher == item.CONDITIONS[0])
                {
                    var outKeyID = item.TEACHER_ID;
                    TT2Helper.AddItem(m_readyToShowTeachers, outKeyID);

                    tmpList2.Add(item);
                    break;
                }


            }

            foreach (var item in tmpList2)
            {
                tmpList.Remove(item);
            }
        }
    }
    /// <summary>
    /// Event-handler form: reads the count from the people manager and forwards it only when it
    /// differs from the last recorded count, so unchanged updates do not rescan the group.
    /// </summary>
    bool OnPeopleCountUpdate(IEvent evt)
    {
        int curCount = TT2ControlCenter.Instance.m_peopleMgr.m_peopleCount;
        if (curCount != TT2ControlCenter.Instance.m_peopleMgr.m_lastPeopleCount)
        {
            OnPeopleCountUpdate(curCount);
        }
        return false;
    }
    /// <summary>
    /// Pending conditions keyed by type; entries leave when they fire or when FinishTeacher removes
    /// their tutorial.
    /// </summary>
    Dictionary<ConditionType, List<TEACHER_CONDITIONS_DATA>> m_conditions = new Dictionary<ConditionType, List<TEACHER_CONDITIONS_DATA>>();
    /// <summary>
    /// FIFO queue of teacher IDs, filled by the triggers and drained from the front by
    /// StartTeacher.
    /// </summary>
    List<int> m_readyToShowTeachers = new List<int>();
    /// <summary>
    /// Teacher ID most recently taken from the queue, whether or not it was announced.
    /// </summary>
    int m_showingTeacher;

    /// <summary>
    /// Numeric values start at 1 and are cast from the table's TYPE column, so members must keep
    /// their order and values to match the data.
    /// </summary>
    enum ConditionType
    {

        UnlockBuilding = 1,
        Level,
        PeopleCount,
        BusinessmanLevel,
        EquipmentLevel,
        UnlockMap,
        Obstacle,
        BuildingCount,
        TeacherFinished,
        CanHarvest, //可采集
        DigUp,//开始开垦 可耕
        RepairBuff, //维修buff建筑
        MissionList,//更新订单
        ItemCount,//资源个数
        StorageFull,//仓库已满
    }

}
