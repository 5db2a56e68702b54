/*
 * Tracks the workers assigned to one factory, both per source WorkPeople and in total, against a
 * cap. Every change recomputes the full flag and the remaining room.
 */
using System.Collections.Generic;

public class FactoryWorkPeople
{
    public List<WorkFlow_Peoples> m_workPeoples = new List<WorkFlow_Peoples>();

    public int m_peopleCount;

    public int m_maxPeopleCount;

    public bool m_peopleIsFull;

    public int m_canAddPeopleCount;

    public void SetPeopleMaxCount(int maxPeopleCount)
    {
        this.m_maxPeopleCount = maxPeopleCount;
        this.UpdateCorrelationParameter();
    }

    public int AddWorkPeople(WorkPeople people, int count)
    {
        // Keeps one entry per source, matched with ==, created on first use.
        WorkFlow_Peoples workFlow_Peoples = this.m_workPeoples.Find((WorkFlow_Peoples x) => x.m_people == people);
        if (workFlow_Peoples == null)
        {
            workFlow_Peoples = new WorkFlow_Peoples
            {
                m_people = people
            };
            this.m_workPeoples.Add(workFlow_Peoples);
        }
        int addedCount = 0;
        // The request is limited first by the source's idle count, then by the remaining room:
        // idle 4, ask 6, room 3 adds 3.
        count = ((people.IdlePeopleCount <= count) ? people.IdlePeopleCount : count);
        if (count > this.m_canAddPeopleCount)
        {
            addedCount = this.m_canAddPeopleCount;
            workFlow_Peoples.m_peopleCount += this.m_canAddPeopleCount;
        }
        else
        {
            addedCount = count;
            workFlow_Peoples.m_peopleCount += count;
        }
        this.m_peopleCount += addedCount;
        this.UpdateCorrelationParameter();
        return addedCount;
    }

    private void UpdateCorrelationParameter()
    {
        // A cap of 0 counts as full. Room becomes negative if the cap is lowered below the current
        // count.
        this.m_peopleIsFull = (this.m_maxPeopleCount == 0 || this.m_peopleCount >= this.m_maxPeopleCount);
        this.m_canAddPeopleCount = this.m_maxPeopleCount - this.m_peopleCount;
    }

    public void ClearPeople()
    {
        this.m_workPeoples.Clear();
        this.m_peopleCount = 0;
        this.UpdateCorrelationParameter();
    }
}
