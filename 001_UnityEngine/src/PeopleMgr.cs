/*
 * Records how many of one house's residents are assigned to each workplace building. Each
 * WorkPeople takes the next value of a shared static counter as its id and links itself back to
 * its house. Assignments accumulate per building, and idle residents are the house's people count
 * minus all assignments, floored at zero.
 */
using System.Collections.Generic;

public class WorkPeople
{
    public int m_gameId;

    public BuildingData_House m_house;

    public List<PeopleWorkPlace> m_workPlaces = new List<PeopleWorkPlace>();

    public int m_peopleCount;

    public int IdlePeopleCount
    {
        get
        {
            int alreadyWorkCount = 0;
            foreach (var item in m_workPlaces)
            {
                alreadyWorkCount += item.m_peopleCount;
            }

            //Mathf.clamp防止读取存档出错
            return UnityEngine.Mathf.Clamp(m_house.PeopleCount - alreadyWorkCount, 0, System.Int32.MaxValue);
        }
    }

    public WorkPeople(BuildingData_House house)
    {
        m_gameId = UIPeopleMgr.m_peopleIndex++;
        m_house = house;
        m_house.m_housePeople = this;
    }

    public void PeopleGoWork(BuildingData_Base buildingData, int count)
    {
        if (count <= 0)
        {
            return;
        }

        // Matched by reference, so there is one entry per building object and repeated calls add
        // to that entry.
        PeopleWorkPlace playe = m_workPlaces.Find(x => x.m_building == buildingData);
        if (playe == null)
        {
            playe = new PeopleWorkPlace()
            {
                m_building = buildingData
            };
            m_workPlaces.Add(playe);
        }
        playe.m_peopleCount += count;
    }

    /// <summary>
    /// 获取在该位置建筑工作的数据
    /// </summary>
    public PeopleWorkPlace WorkAtHear(CellPosition pos)
    {
        foreach (var item in m_workPlaces)
        {
            // Compares positions, not references, and returns the first match.
            if (TT2Helper.EqualsPos(item.m_building.m_pos, pos))
            {
                return item;
            }
        }
        return null;
    }
}

public class PeopleWorkPlace
{
    public BuildingData_Base m_building;

    public int m_peopleCount;
}
