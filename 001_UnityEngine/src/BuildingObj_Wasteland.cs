/*
 * View for wasteland cells that chooses between a random decoration model, the next-area unlock
 * sign, or nothing. The pooled object is rebuilt only when that choice changes. The first time the
 * sign appears for an area, the area is recorded as shown; outside tutorials, the camera is also
 * pointed at the cell and the area-show event is raised. When surrounding buildings change, init
 * runs again, which rolls the model choice anew.
 */
using System;
using UnityEngine;

public class BuildingObj_Wasteland : BuildingObj_Base
{
    public BuildingData_Wasteland m_obsBuildingData;

    private bool m_isSign;

    private bool m_showModel;

    public EWastState m_obsState;

    protected override EFxType WorkFxType
    {
        get
        {
            return EFxType.Fx_Expand;
        }
    }

    protected override bool SelectCanUpBuilding
    {
        get
        {
            return false;
        }
    }

    protected override void OnInit()
    {
        this.m_obsBuildingData = (this.m_buildingData as BuildingData_Wasteland);
        this.UpdateModel();
    }

    public override void Update()
    {
        base.Update();
        // Shows the Work state whenever the wasteland data is not locked.
        if (this.m_obsBuildingData != null && !this.m_obsBuildingData.m_obsIsLock && !this.m_obsBuildingData.m_obsIsLock)
        {
            this.ChangeBuildingObjState(BuildingObj_Base.EBuildingObjState.Work);
        }
    }

    public void UpdateModel()
    {
        EWastState nowState = this.m_obsBuildingData.NowState;
        if (this.m_obsState != nowState)
        {
            this.m_obsState = nowState;
        }
        bool showModel = false;
        // A model can appear only in AreaLock and AreaUnlock_ObsLock_CantUnlock, with a 50% chance
        // per call; other states show none. The roll repeats on every call, so the model can come
        // and go.
        switch (nowState)
        {
            case EWastState.AreaLock:
            case EWastState.AreaUnlock_ObsLock_CantUnlock:
                showModel = (UnityEngine.Random.Range(0f, 1f) >= 0.5f);
                break;
        }
        bool isSign = false;
        // The sign goes only on the cell matching the current area's SIGN_POSITION, and only when
        // an area can be unlocked and a next area exists.
        if (TT2ControlCenter.Instance.m_mapData.CanUnlockArea() && Singleton<GameSaver>.Instance.Recoder.m_map.m_area.HasNextArea() && TT2Helper.EqualsPos(this.m_buildingData.m_pos, Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.SIGN_POSITION[0], Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.SIGN_POSITION[1]))
        {
            isSign = true;
        }
        // Nothing changed, so the existing object is kept as is.
        if (this.m_isSign == isSign && this.m_showModel == showModel)
        {
            return;
        }
        this.m_isSign = isSign;
        this.m_showModel = showModel;
        if (this.m_buildingObj != null)
        {
            // The old object is released before the new choice is made, so the cell stays empty
            // when neither model nor sign is wanted.
            UnitySingleton<ObjectManager>.Instance.ReleaseObject(this.m_buildingObj, 3, false, true);
            this.m_buildingObj = null;
        }
        if (!this.m_showModel && !this.m_isSign)
        {
            return;
        }
        // The decoration prefab is drawn at random from entry 2's list; a sign path replaces it
        // below.
        PREFAB_WASTELAND_DATA prefab_WASTELAND_DATA = DICT_PREFAB_WASTELAND.Para[2];
        string prefabPath = string.Empty;
        if (prefab_WASTELAND_DATA != null)
        {
            prefabPath = string.Format("{0}{1}", prefab_WASTELAND_DATA.PREFAB_DIRECTORY, prefab_WASTELAND_DATA.PREFABS[UnityEngine.Random.Range(0, prefab_WASTELAND_DATA.PREFABS.Length)]);
        }
        if (isSign)
        {
            prefabPath = FxPath.GetFxPath(EFxType.Fx_Unlocking_Area_Sign);
        }
        if (string.IsNullOrEmpty(prefabPath))
        {
            return;
        }
        this.m_buildingObj = UnitySingleton<ObjectManager>.Instance.InstantiateObject(prefabPath, true);
        this.m_buildingObj.transform.SetParent(this.m_buildingRootTf);
        this.m_buildingObj.transform.localPosition = new Vector3(0f, (float)this.m_buildingData.m_BUILDING_DATA.m_floorPos_Y_offset, 0f);
        if (isSign)
        {
            // The sign faces a fixed 135° on Y; decorations get a random rotation instead.
            this.m_buildingObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 135f, 0f));
            // This bookkeeping and camera move happen once per area ID.
            if (Singleton<GameSaver>.Instance.Recoder.m_map.m_area.NewAreaHadShown(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.ID))
            {
                return;
            }
            Singleton<GameSaver>.Instance.Recoder.m_map.m_area.OnFirstShowNewArea(Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_CURRENT_DATA.ID);
            if (TT2ControlCenter.Instance.m_teacherMgr != null && !TT2ControlCenter.Instance.m_teacherMgr.IsTeaching)
            {
                GameSystem.EventMgr.TriggerEvent(new Camera_SetLookAtPosition_EventArgs(this.m_buildingData.m_pos.m_localPosition, null));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(ClientEvent.Unlock_Expand_Show_Area));
            }
        }
        else
        {
            TT2Helper.TransformRandomRotate(this.m_buildingObj.transform);
        }
    }

    public override void OnAroundBuildingChange()
    {
        this.OnInit();
    }
}
