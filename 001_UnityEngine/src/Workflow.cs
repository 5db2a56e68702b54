/*
 * Repeating work timer for a building. While the building can work and has workers, Update adds
 * frame time scaled by m_periodTimeUpPercent. It wraps at PeriodTimeMax and reports a finished
 * period through a result object it reuses.
 */
using UnityEngine;

public class Workflow
{
    private ResourcesBuildingUpdateRes m_updateRes = new ResourcesBuildingUpdateRes();

    public float m_periodTime;

    public float m_periodTimeUpPercent;

    private BuildingData_Base m_buildingData;

    public float PeriodTimeMax { get; private set; }

    public float ProgressBar
    {
        get
        {
            if (this.m_periodTime != 0f)
            {
                // The elapsed/period fraction is clamped to 0–1.
                return Mathf.Clamp01(this.m_periodTime / this.PeriodTimeMax);
            }
            return 0f;
        }
    }

    public Workflow(float periodTimeMax, BuildingData_Base buildingData)
    {
        this.m_buildingData = buildingData;
        this.UpdateCycle(periodTimeMax, this.m_buildingData.m_BUILDING_DATA.m_seriesId);
    }

    public ResourcesBuildingUpdateRes Update(int workPeopleCount)
    {
        this.m_updateRes.Reset();
        // When the building cannot work, elapsed time is frozen and the result reports no
        // progress.
        if (!this.m_buildingData.SelfCanWork())
        {
            return this.m_updateRes;
        }
        bool hasWorkers = workPeopleCount > 0;
        if (hasWorkers)
        {
            // A NaN elapsed time restarts from 0 instead of spreading into the progress bar.
            if (float.IsNaN(this.m_periodTime))
            {
                this.m_periodTime = 0f;
            }
            this.m_periodTime += Time.deltaTime * (1f + this.m_periodTimeUpPercent);
            if (this.m_periodTime >= this.PeriodTimeMax)
            {
                // Modulo keeps the overflow: a period of 10 and elapsed 10.3 leave 0.3. A frame
                // spanning several periods still reports only one finish.
                this.m_periodTime %= this.PeriodTimeMax;
                this.m_updateRes.m_workflowFinish = true;
            }
            this.m_updateRes.m_progress = this.ProgressBar;
            this.m_updateRes.m_updateProgress = true;
        }
        return this.m_updateRes;
    }

    public void UpdateCycle(float excelTime, int buildingSeriesId)
    {
        // The floor of 0.01 keeps the modulo and ProgressBar division away from zero.
        this.PeriodTimeMax = Mathf.Clamp(excelTime, 0.01f, float.MaxValue);
    }
}
