/*
 * Holds the simulation state of one production building. A Workflow timer runs while workers are
 * assigned, and each finished period adds OutputCount to a stored amount capped at m_storageMax. A
 * full store makes SelfCanWork false, which pauses the timer until Harvest empties it.
 * NormalUpdate and OnEquipmentUpgrade recompute the period length and output bonus from research,
 * nearby active skill buildings and the map combination buff, and UpdateStorage recomputes the
 * cap. Update advances by frame time, so it runs every frame; it raises sound and tutorial
 * notifications only on the frame a state first changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingData_Factory : BuildingData_Base
{
    public Workflow m_resProgress;

    public int m_equipmentSeriesId;

    public int m_storageEquipmentSeriesId;

    /// <summary>
    /// Its m_peopleCount both decides whether the timer advances and scales OutputCountBase.
    /// </summary>
    public FactoryWorkPeople m_workPeople = new FactoryWorkPeople();

    /// <summary>
    /// Written only through ProductionCount so the cap and m_storageIsFull stay in step.
    /// </summary>
    private double m_productionCount;

    public double m_storageMax;

    public double m_storageExtra;

    public bool m_storageIsFull;

    public bool m_isWorking;

    public float m_outputPercent;

    public bool m_isTimeSkill;

    public bool m_isProductionSkill;

    /// <summary>
    /// Previous-frame values used by Update to react only on the frame a flag turns true.
    /// </summary>
    private bool m_lastWorkFlowFinished;

    private bool m_lastStorageIsFull;

    /// <summary>
    /// The setter clamps to m_storageMax and refreshes m_storageIsFull: with a cap of 100,
    /// assigning 130 stores 100 and marks the store full. Values below the cap, negative ones
    /// included, are stored unchanged.
    /// </summary>
    public double ProductionCount
    {
        get
        {
            return this.m_productionCount;
        }
        set
        {
            this.m_productionCount = value;
            if (value > this.m_storageMax)
            {
                this.m_productionCount = this.m_storageMax;
            }
            this.m_storageIsFull = (this.m_productionCount >= this.m_storageMax);
        }
    }

    public float ResProgressBar
    {
        get
        {
            return this.m_resProgress.ProgressBar;
        }
    }

    public int OutputCount
    {
        get
        {
            return this.OutputCountBase + this.OutputCountExtra;
        }
    }

    /// <summary>
    /// With zero workers this still returns one PRODUCT_COUNT; otherwise workers times
    /// PRODUCT_COUNT, e.g. 3 workers at 5 each gives 15.
    /// </summary>
    private int OutputCountBase
    {
        get
        {
            if (this.m_workPeople.m_peopleCount == 0)
            {
                return this.m_BUILDING_DATA.m_RES_DATA.PRODUCT_COUNT;
            }
            int outputCount = this.m_workPeople.m_peopleCount * this.m_BUILDING_DATA.m_RES_DATA.PRODUCT_COUNT;
            return outputCount;
        }
    }

    public int OutputCountExtra
    {
        get
        {
            // Bonus rounds up: a base of 15 with m_outputPercent 0.1 gives ceil(1.5) = 2, so
            // OutputCount is 17.
            return Mathf.CeilToInt((float)this.OutputCountBase * this.m_outputPercent);
        }
    }

    /// <summary>
    /// resProgress restores elapsed time in the current period; productionCount restores the stored
    /// amount.
    /// </summary>
    public BuildingData_Factory(CellPosition pos, int prefabId, float resProgress, double productionCount) : base(pos, prefabId)
    {
        BUILDING_FACTORY_DATA res_DATA = this.m_BUILDING_DATA.m_RES_DATA;
        this.m_resProgress = new Workflow(res_DATA.WORK_PERIOD, this)
        {
            m_periodTime = resProgress
        };
        // Equipment whose GO_FACTORY_SERIES_ID matches this building's series sets
        // m_equipmentSeriesId; otherwise an entry with positive FACTORY_INCREASE_STORAGE sets the
        // storage id. Later matches overwrite earlier ones until both ids are non-zero, then the
        // scan stops.
        foreach (KeyValuePair<int, EQUIPMENT_DATA> keyValuePair in DICT_EQUIPMENT.Para)
        {
            if (keyValuePair.Value.GO_FACTORY_SERIES_ID == this.m_BUILDING_DATA.m_seriesId)
            {
                this.m_equipmentSeriesId = TT2Helper.EquipmentGetSeriesId(keyValuePair.Key);
            }
            else if ((float)keyValuePair.Value.FACTORY_INCREASE_STORAGE > 0f)
            {
                this.m_storageEquipmentSeriesId = TT2Helper.EquipmentGetSeriesId(keyValuePair.Key);
            }
            if (this.m_equipmentSeriesId != 0 && this.m_storageEquipmentSeriesId != 0)
            {
                break;
            }
        }
        // Must run before ProductionCount is assigned, since the setter clamps to m_storageMax,
        // which is still 0 here and would wipe the saved amount.
        this.UpdateStorage();
        this.ProductionCount = productionCount;
    }

    public override void Update()
    {
        // Workflow reuses one result object and resets it on every call, so its flags describe
        // only this frame.
        ResourcesBuildingUpdateRes resourcesBuildingUpdateRes = this.m_resProgress.Update(this.m_workPeople.m_peopleCount);
        if (resourcesBuildingUpdateRes.m_updateProgress)
        {
            this.m_isWorking = true;
        }
        else
        {
            this.m_isWorking = false;
        }
        if (resourcesBuildingUpdateRes.m_workflowFinish)
        {
            // Goes through the setter, so output beyond the cap is dropped.
            this.ProductionCount += (double)this.OutputCount;
        }
        // The sound and tutorial notice fire once, when the store turns full, not on every full
        // frame.
        if (!this.m_lastStorageIsFull && this.m_storageIsFull)
        {
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Factory_Full);
            UnitySingleton<TeacherConditionMrg>.Instance.OnFactoryStorageFull(this.m_BUILDING_DATA.m_seriesId);
        }
        this.m_lastStorageIsFull = this.m_storageIsFull;
        if (resourcesBuildingUpdateRes.m_workflowFinish && !this.m_lastWorkFlowFinished)
        {
            UnitySingleton<TeacherConditionMrg>.Instance.OnCanHarvest();
        }
        this.m_lastWorkFlowFinished = resourcesBuildingUpdateRes.m_workflowFinish;
    }

    /// <summary>
    /// Workflow.Update checks this first, so a full store freezes the timer.
    /// </summary>
    public override bool SelfCanWork()
    {
        return !this.m_storageIsFull;
    }

    /// <summary>
    /// Zeroing also clears m_storageIsFull, letting the timer resume.
    /// </summary>
    public void Harvest()
    {
        this.ProductionCount = 0.0;
    }

    public override void SetCombination(int totalCount, int lastCombinationCount)
    {
        base.SetCombination(totalCount, lastCombinationCount);
        // Worker cap is 1.5 times the combination count, truncated: 3 gives 4, 1 gives 1.
        this.m_workPeople.SetPeopleMaxCount((int)((float)this.m_combinationCount * 1.5f));
    }

    public override bool PeopleCanWork(BuildingData_House house)
    {
        return !this.m_workPeople.m_peopleIsFull;
    }

    public int AddWorkingPeople(WorkPeople people, int count)
    {
        return this.m_workPeople.AddWorkPeople(people, count);
    }

    public override void NormalUpdate()
    {
        this.UpdateCycle();
    }

    private void UpdateCycle()
    {
        // Bonuses and flags are rebuilt from zero each time, so skills that stopped or moved away
        // stop counting.
        float skillTimeCut = 0f;
        this.m_isTimeSkill = false;
        this.m_isProductionSkill = false;
        this.m_outputPercent = 0f;
        this.m_outputPercent += Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetFactoryOutputPercent(this.m_BUILDING_DATA.m_seriesId);
        if (TT2ControlCenter.Instance && TT2ControlCenter.Instance.m_mapData != null)
        {
            foreach (BuildingData_Base buildingData_Base in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
            {
                if (buildingData_Base.m_BUILDING_DATA.m_type == EBuildingType.Skill)
                {
                    BuildingData_Skill buildingData_Skill = buildingData_Base as BuildingData_Skill;
                    // Only skill buildings in SkillOpening state whose area range covers this cell
                    // contribute, and their effects add up.
                    if (buildingData_Skill.m_stateMgr.State == ESkillBuildingState.SkillOpening && TT2Helper.InRange(buildingData_Base.m_pos, this.m_pos, buildingData_Skill.SelectBuildingAreaRange))
                    {
                        this.m_outputPercent += buildingData_Base.m_BUILDING_DATA.m_SKILL.FACTORY_PRODUCTION_UP;
                        this.m_isProductionSkill |= (buildingData_Base.m_BUILDING_DATA.m_SKILL.FACTORY_PRODUCTION_UP != 0f);
                        skillTimeCut += buildingData_Base.m_BUILDING_DATA.m_SKILL.FACTORY_TIME_UP;
                        this.m_isTimeSkill |= (buildingData_Base.m_BUILDING_DATA.m_SKILL.FACTORY_TIME_UP != 0f);
                    }
                }
            }
        }
        float buffValue_FactoryTimeDown = (TT2ControlCenter.Instance && TT2ControlCenter.Instance.m_mapData != null) ? TT2ControlCenter.Instance.m_mapData.m_combination.GetBuffValue_FactoryTimeDown(this) : 0f;
        float workPeriod = this.m_BUILDING_DATA.m_RES_DATA.WORK_PERIOD;
        // Period = 0.5 × base × (1 + research − combination buff) × (1 − skill cut). Base 60,
        // research 0, buff 0.1, skill 0.2 gives 0.5 × 60 × 0.9 × 0.8 = 21.6; Workflow clamps the
        // result to at least 0.01.
        workPeriod = 0.5f * (workPeriod * (1f + Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetFactoryTimeUpPercent(this.m_BUILDING_DATA.m_seriesId) - buffValue_FactoryTimeDown)) * (1f - skillTimeCut);
        this.m_resProgress.UpdateCycle(workPeriod, this.m_BUILDING_DATA.m_seriesId);
    }

    public void OnEquipmentUpgrade(int equipmentSeriesId)
    {
        // Only upgrades of the production or storage equipment series affect this factory.
        if (this.m_equipmentSeriesId == equipmentSeriesId || equipmentSeriesId == this.m_storageEquipmentSeriesId)
        {
            this.UpdateStorage();
            this.UpdateCycle();
        }
    }

    private void UpdateStorage()
    {
        // Negative research percent counts as 0, and the extra rounds up: STORAGE_COUNT 50 at 0.25
        // gives 12.5 → 13, so the cap is 63.
        float storageExPercent = Mathf.Clamp(Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetFactoryStorageExPercent(this.m_BUILDING_DATA.m_seriesId), 0f, float.MaxValue);
        this.m_storageExtra = Math.Ceiling((double)(this.m_BUILDING_DATA.m_RES_DATA.STORAGE_COUNT * storageExPercent));
        this.m_storageMax = (double)this.m_BUILDING_DATA.m_RES_DATA.STORAGE_COUNT + this.m_storageExtra;
    }
}
