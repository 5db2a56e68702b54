/*
 * Skill building view that mirrors its data's skill state. It uses the lock material while the
 * building is locked or under repair and the normal material otherwise. The animator's "state"
 * flag is true only while the skill is opening. UpdateMaterial syncs both and runs on init;
 * StartSkill and FinishSkill only re-sync the animator.
 */
using UnityEngine;

public class BuildingObj_Skill : BuildingObj_Base
{
    private BuildingData_Skill m_skillBuildingData;

    /// <summary>
    /// Selecting the building cannot start an upgrade while its skill is opening.
    /// </summary>
    protected override bool SelectCanUpBuilding
    {
        get
        {
            return this.m_skillBuildingData.m_stateMgr.State != ESkillBuildingState.SkillOpening;
        }
    }

    protected override void OnInit()
    {
        this.m_skillBuildingData = (BuildingData_Skill)this.m_buildingData;
        this.UpdateMaterial();
    }

    public void UpdateMaterial()
    {
        // The DragBuildingFx child is looked up on every call; if it or the needed field is
        // absent, this step is skipped.
        DragBuildingFx componentInChildren = this.m_buildingObj.GetComponentInChildren<DragBuildingFx>();
        if (componentInChildren != null && componentInChildren.m_changeMaterialObj != null)
        {
            Material material = null;
            ESkillBuildingState state = this.m_skillBuildingData.m_stateMgr.State;
            if (state == ESkillBuildingState.Lock || state == ESkillBuildingState.Repair)
            {
                material = TT2ControlCenter.Instance.m_buildingMgr.m_skillBuildingLock;
            }
            else
            {
                material = TT2ControlCenter.Instance.m_buildingMgr.m_skillBuildingNormal;
            }
            TT2Helper.ChangeMaterial(componentInChildren.m_changeMaterialObj, material);
        }
        this.UpdateAnimator();
    }

    public void StartSkill()
    {
        this.UpdateAnimator();
    }

    public void FinishSkill()
    {
        this.UpdateAnimator();
    }

    private void UpdateAnimator()
    {
        DragBuildingFx componentInChildren = this.m_buildingObj.GetComponentInChildren<DragBuildingFx>();
        if (componentInChildren != null && componentInChildren.m_animator != null)
        {
            if (this.m_skillBuildingData.m_stateMgr.State == ESkillBuildingState.SkillOpening)
            {
                componentInChildren.m_animator.SetBool("state", true);
            }
            else
            {
                componentInChildren.m_animator.SetBool("state", false);
            }
        }
    }
}
