/*
 * Assigns house residents to workplaces and spawns wandering and sign-holding citizens.
 * PeopleSignWork rebuilds one WorkPeople record per house, runs SigningJob to place idle
 * residents, refreshes building data and objects, then recomputes population, working-people and
 * factory-job totals. InitSelf starts a repeating timer that picks a random subset of houses and
 * spawns sign-holding citizens from them. CreateStrollPeople and DestroyStrollPeople keep the data
 * lists and spawned StrollPeopleObj components matched by game ID.
 */
using System;
using System.Collections.Generic;
using GAME;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using DG.Tweening;
using ProtoBuf;
using Random = UnityEngine.Random;

public class UIPeopleMgr : UIBase, IInitSelf
{
    public static int m_peopleIndex;
    /// <summary>
    /// Reset to false every frame in Update.
    /// </summary>
    public static bool m_peopleGetPath;

    public Material m_tt2Material;

    public List<WorkPeople> m_housePeople = new List<WorkPeople>();
    public List<StrollPeopleData> m_strollPeopleDatas = new List<StrollPeopleData>();
    public List<StrollPeopleObj> m_strollPeoples = new List<StrollPeopleObj>();
    public List<StrollPeopleData> m_holdUpSignPeopleDatas = new List<StrollPeopleData>();  //举牌小人（需要定时清理）

    public AnimationCurve m_enterBuildingCurve;
    public int m_lastPeopleCount;
    public int m_peopleCount;
    public int m_workPeopleCount;
    public int m_jobCount;
    public Transform m_strollPeopleParent;

    public int m_holdUpSignCount;
    /// <summary>
    /// Replaced with a new timer on every tick.
    /// </summary>
    CommonTimer m_holdUpASignPeopleTimer;

    public void PeopleSignWork()
    {
        // Keeps the previous total so listeners can tell whether the population changed.
        m_lastPeopleCount = m_peopleCount;

        // Assignment runs first so the following building and object updates work from the new
        // worker placement.
        SigningJob();

        //让建筑和建筑实体更新
        foreach (BuildingData_Base buildingData in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            buildingData.NormalUpdate();
        }
        foreach (BuildingObj_Base buildingObj in TT2ControlCenter.Instance.m_buildingMgr.m_buildingObjs)
        {
            buildingObj.Update();
        }

        m_peopleCount = 0;
        // Only houses marked useful count toward the population and working totals.
        foreach (WorkPeople people in this.m_housePeople)
        {
            if (people.m_house.m_useful)
            {
                m_peopleCount += people.m_house.PeopleCount;
            }
        }
        TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.PeopleCount, 0, m_peopleCount);

        m_workPeopleCount = 0;
        foreach (var v in this.m_housePeople)
        {
            if (v.m_house.m_useful)
            {
                m_workPeopleCount += v.m_house.PeopleWorkCount;
            }
        }
        this.m_jobCount = 0;
        // Jobs are the sum of people recorded in each factory's worker record.
        foreach(BuildingData_Base buildingData in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            if (buildingData.m_BUILDING_DATA.m_type == EBuildingType.Factory)
            {
                this.m_jobCount += ((BuildingData_Factory)buildingData).m_workPeople.m_peopleCount;
            }
        }
    }

    public void InitSelf()
    {
        CreateNewHoleUpASignPeopleTimer();
    }

    void CreateNewHoleUpASignPeopleTimer()
    {
        if (m_holdUpASignPeopleTimer != null)
        {
            m_holdUpASignPeopleTimer.Stop();
        }
        // The interval comes from entry 1 of the people-constant table.
        int second = DICT_PEOPLE_CONSTANT.Para[1].VALUE;
        Debugger.Log("[ray]出现举牌小人时间:{0}", second);
        // The callback first replaces this timer with a fresh one, so checks continue even when
        // this tick returns early.
        m_holdUpASignPeopleTimer = new CommonTimer(second, null, true, () =>
        {
            //继续检查下一次举牌
            CreateNewHoleUpASignPeopleTimer();

            //上次没清的小人或者正在教学的时候，不显示再显示小人
            if (m_holdUpSignPeopleDatas.Count > 0 || TT2ControlCenter.Instance.m_teacherMgr.IsTeaching || TT2ControlCenter.Instance.m_follow3DUI.m_signContents == null
           || TT2ControlCenter.Instance.m_follow3DUI.m_signContents.Count == 0)
            {
                return;
            }
            
            //清理手持标语的小人，否则会超过限定个数的举牌人
            m_holdUpSignPeopleDatas.Clear();

            List<BuildingData_House> allBuilding = new List<BuildingData_House>();
            List<BuildingData_House> randBuilding = new List<BuildingData_House>();
            foreach (BuildingData_Base buildingData in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
            {
                if (buildingData.m_BUILDING_DATA.m_type == EBuildingType.House)
                {
                    allBuilding.Add((BuildingData_House)buildingData);
                }
            }

            // 这里始终取1/（3-5）个的房子数量，少于1的时候取1
            int maxInDay = Mathf.Clamp(Mathf.CeilToInt(allBuilding.Count / (float)Random.Range(3, 6)), 1, Int32.MaxValue);
            // Draws distinct houses at random, removing each pick from the pool so it cannot be
            // chosen again.
            while (randBuilding.Count < maxInDay && allBuilding.Count>0)
            {
                BuildingData_House building = allBuilding[Random.Range(0, allBuilding.Count)];
                if (randBuilding.Contains(building) == false)
                {
                    allBuilding.Remove(building);
                    randBuilding.Add(building);
                }
            }
                

            foreach (var tempBuilding in randBuilding)
            {
                //指定家产生小人
                StrollPeopleData strollPeople = m_holdUpSignPeopleDatas.Find(x => TT2Helper.EqualsPos(x.m_homeCell.m_pos, tempBuilding.m_pos) && TT2Helper.EqualsPos(x.m_workCell.m_pos, tempBuilding.m_pos));
                if (strollPeople == null)
                {
                    strollPeople = new StrollPeopleData(tempBuilding, tempBuilding);
                    strollPeople.canHoldUpASign = true;
                    m_holdUpSignPeopleDatas.Add(strollPeople);
                }

                // A scene object is spawned only when none with the same game ID exists.
                StrollPeopleObj peopleObj = m_strollPeoples.Find(x => x.m_stateData.m_gameId == strollPeople.m_gameId);

                if (peopleObj == null)
                {
                    GameObject peopleObjGo = new GameObject("people");
                    peopleObjGo.transform.SetParent(m_strollPeopleParent);
                    peopleObj = peopleObjGo.AddComponent<StrollPeopleObj>();
                    peopleObj.Init(strollPeople);

                    m_strollPeoples.Add(peopleObj);
                }
            }

            // The sign-start operation is reported only when at least one house was chosen.
            if (randBuilding.Count > 0)
            {
                TT2ControlCenter.Instance.PlayerOperation(EPlayerOperationType.PeopleSignStart,0,1);
            }
        }, null); 
    }

    void Update()
    {
        m_peopleGetPath = false;
    }

    public StrollPeopleData GetWorkPeopleData(int gameId)
    {
        return m_strollPeopleDatas.Find(x => x.m_gameId == gameId);
    }

    void CreateWorkPeople(BuildingData_House buildingData)
    {
        // Null buildings and non-house buildings are skipped.
        if (buildingData == null || buildingData.m_BUILDING_DATA.m_type != EBuildingType.House)
        {
            return;
        }

        WorkPeople house = new WorkPeople(buildingData);
        this.m_housePeople.Add(house);
    }

    private void SigningJob()
    {
        // Every house gets a fresh WorkPeople record and every factory's worker list is emptied,
        // so assignment always starts from zero.
        m_housePeople.Clear();
        List<SignWorkData> peopleList = new List<SignWorkData>();

        foreach (BuildingData_Base buildingData in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            switch (buildingData.m_BUILDING_DATA.m_type)
            {
                case EBuildingType.Factory:
                    BuildingData_Factory factory = (BuildingData_Factory)buildingData;
                    factory.m_workPeople.ClearPeople();
                    break;
                case EBuildingType.House:
                    BuildingData_House house = (BuildingData_House)buildingData;
                    house.m_housePeople = null;

                    CreateWorkPeople(house);
                    break;
            }
        }

        // Repeats while any idle house has exactly one candidate workplace. Candidates are
        // buildings whose PeopleCanWork accepts the house, and each pass sends such houses' idle
        // residents to their only option first.
        do
        {
            foreach (var v in m_housePeople)
            {
                if (v.IdlePeopleCount > 0)
                    peopleList.Add(new SignWorkData()
                    {

                        m_people = v,
                        m_workBuilding = this.GetRangeWorkBuildings(v)
                    });
            }

            #region 从满足条件最少的工作小人开始分配,1.专一小人，只能去固定建筑的，2.小人满足的建筑只有一项

            foreach (SignWorkData signWork in peopleList)
            {
                // A house with a single accepting candidate sends all its idle residents there.
                if (signWork.m_workBuilding.Count == 1 && signWork.m_workBuilding[0].PeopleCanWork(signWork.m_people.m_house))
                {
                    TT2Helper.PeopleGoWork(signWork.m_workBuilding[0], signWork.m_people, signWork.m_people.IdlePeopleCount);
                }
            }

            #endregion

            #region 算上小人已经被建筑收集后满足条件减少的，找到满足条件为1的小人继续以上处理，这样会尽力杜绝浪费 BEG

            foreach (SignWorkData signWork in peopleList)
            {
                // Recounts the candidates that still accept the house, since earlier placements
                // may have filled some. A house with exactly one left sends everyone there.
                int availableBuild = 0;
                BuildingData_Base bd = null;
                foreach (var bData in signWork.m_workBuilding)
                {
                    if (bData.PeopleCanWork(signWork.m_people.m_house))
                    {
                        ++availableBuild;
                        bd = bData;
                    }
                }

                if (availableBuild == 1 && bd != null)
                {
                    TT2Helper.PeopleGoWork(bd, signWork.m_people, signWork.m_people.IdlePeopleCount);
                }
            }
            #endregion

            // Rebuilds the list with fresh candidates so the loop condition sees the current
            // state.
            peopleList.Clear();
            foreach (var v in m_housePeople)
            {
                if (v.IdlePeopleCount > 0)
                    peopleList.Add(new SignWorkData()
                    {
                        m_people = v,
                        m_workBuilding = this.GetRangeWorkBuildings(v)
                    });
            }
            
        } while (peopleList.Exists(x => x.m_workBuilding.Count == 1));
        #region 清除无法工作的小人数据
        // Houses with no candidate are dropped. The rest are sorted by ascending idle count, so
        // smaller groups are placed first.
        peopleList.RemoveAll(x => x.m_workBuilding.Count == 0);
        //按照空余小人数量正序排序
        peopleList.Sort((x, y) => x.m_people.IdlePeopleCount.CompareTo(y.m_people.IdlePeopleCount));
        foreach (SignWorkData signWork in peopleList)
        {
            if (signWork.m_workBuilding.Count == 1 && signWork.m_workBuilding[0].PeopleCanWork(signWork.m_people.m_house))
            {
                TT2Helper.PeopleGoWork(signWork.m_workBuilding[0], signWork.m_people, signWork.m_people.IdlePeopleCount);
                continue;
            }
            if (signWork.m_workBuilding.Count > 0)
            {
                signWork.m_workBuilding.RemoveAll(x => !x.PeopleCanWork(signWork.m_people.m_house));
                // With fewer idle residents than accepting buildings, residents are handed out one
                // at a time across the buildings. Buildings that stop accepting are dropped, until
                // nobody is idle or no building remains.
                if (signWork.m_people.IdlePeopleCount < signWork.m_workBuilding.Count)
                {
                    while (signWork.m_people.IdlePeopleCount > 0 && signWork.m_workBuilding.Count > 0)
                    {
                        foreach (var v in signWork.m_workBuilding)
                        {
                            if (v.PeopleCanWork(signWork.m_people.m_house))
                            {
                                TT2Helper.PeopleGoWork(v, signWork.m_people, 1);
                            }
                        }
                        signWork.m_workBuilding.RemoveAll(x => !x.PeopleCanWork(signWork.m_people.m_house));
                    }
                    continue;
                }
                int idleCount = signWork.m_people.IdlePeopleCount;
                // An even split, truncated: 7 idle across 3 buildings gives 2 each. Idle is at
                // least the building count here, so the share is at least 1, and later rounds
                // reuse the same share.
                int sharePerBuilding = (int)((float)idleCount / (float)signWork.m_workBuilding.Count);
                while (signWork.m_people.IdlePeopleCount > 0 && signWork.m_workBuilding.Count > 0)
                {
                    foreach (var v in signWork.m_workBuilding)
                    {
                        if (v.PeopleCanWork(signWork.m_people.m_house))
                        {
                            TT2Helper.PeopleGoWork(v, signWork.m_people, sharePerBuilding);
                        }
                    }
                    signWork.m_workBuilding.RemoveAll(x => !x.PeopleCanWork(signWork.m_people.m_house));
                }
            }
        }
        #endregion
        peopleList.Clear();
        foreach (var v in m_housePeople)
        {
            if (v.IdlePeopleCount > 0)
                peopleList.Add(new SignWorkData()
                {
                    m_people = v,
                    m_workBuilding = this.GetRangeWorkBuildings(v)
                });
        }
    }

    /// <summary>
    /// Collects every map building whose PeopleCanWork accepts the house, in the order of
    /// m_buildingDatas.
    /// </summary>
    private List<BuildingData_Base> GetRangeWorkBuildings(WorkPeople people)
    {
        List<BuildingData_Base> workBuildings = new List<BuildingData_Base>();
        foreach (var v in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            if (v.PeopleCanWork(people.m_house))
            {
                workBuildings.Add(v);
            }
        }
        return workBuildings;
    }

    /// <summary>
    /// 根据建筑物创建走动小人
    /// </summary>
    /// <param name="building"></param>
    public void CreateStrollPeople(BuildingData_House building)
    {
        // A house without a worker record spawns nothing. Otherwise one wanderer exists per
        // workplace, keyed by the home and work positions.
        if (building.m_housePeople != null)
        {
            foreach (var workPlace in building.m_housePeople.m_workPlaces)
            {
                //指定家产生小人
                StrollPeopleData strollPeople = m_strollPeopleDatas.Find(x => TT2Helper.EqualsPos(x.m_homeCell.m_pos, building.m_pos) && TT2Helper.EqualsPos(x.m_workCell.m_pos, workPlace.m_building.m_pos));
                if (strollPeople == null)
                {
                    strollPeople = new StrollPeopleData(building, workPlace.m_building);
                    m_strollPeopleDatas.Add(strollPeople);
                }

                StrollPeopleObj peopleObj = m_strollPeoples.Find(x => x.m_stateData.m_gameId == strollPeople.m_gameId);

                if (peopleObj == null)
                {
                    GameObject peopleObjGo = new GameObject("people");
                    peopleObjGo.transform.SetParent(m_strollPeopleParent);
                    peopleObj = peopleObjGo.AddComponent<StrollPeopleObj>();
                    peopleObj.Init(strollPeople);

                    m_strollPeoples.Add(peopleObj);
                }
            }
        }
    }



    /// <summary>
    /// 根据gameId, 删除场景中的小人
    /// </summary>
    /// <param name="peopleData"></param>
    public void DestroyStrollPeople(StrollPeopleData peopleData)
    {
        // Removes the data from both the wanderer and sign-holder lists by game ID, then destroys
        // the matching object's model and GameObject if one exists.
        m_strollPeopleDatas.RemoveAll(x => x.m_gameId == peopleData.m_gameId);
        m_holdUpSignPeopleDatas.RemoveAll(x => x.m_gameId == peopleData.m_gameId);
        StrollPeopleObj peopleObj = m_strollPeoples.Find(x => x.m_stateData.m_gameId == peopleData.m_gameId);
        if (peopleObj != null)
        {
            m_strollPeoples.Remove(peopleObj);
            peopleObj.DestroyModel();
            Destroy(peopleObj.gameObject); 
        }
    }
}

/// <summary>
/// Pairs a house's worker record with the buildings that currently accept it, for one assignment
/// pass.
/// </summary>
public class SignWorkData
{
    public WorkPeople m_people;
    public List<BuildingData_Base> m_workBuilding;
}
