/*
 * Base for icons that float over a building. SetData binds a building whose type matches the
 * subclass's BuildingType, positions the icon and resets it to normal. Update destroys the icon
 * once the building is no longer marked useful.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class UIBuildingHeadIcon : UIFollow3DBase
{
    public GameObject m_obj;

    public Image m_icon;

    public Animation m_jumpAnim;
    public AnimationClip m_jumpAnimClip;
    public AnimationClip m_rockAnimClip;
    public AnimationClip m_useSkillAnimClip;

    public BuildingData_Base m_buildingData;

    protected EBuildingHeadIconState m_iconState;

    void Update()
    {
        if (!m_buildingData.m_useful)
        {
            Destroy(this.gameObject);
        }
        else
        {
            OnUpdate();
        }
    }

    protected virtual void OnUpdate()
    {
    }

    public void SetData(BuildingData_Base buildingData)
    {
        // Null data, or data for another building type, leaves the icon as it was.
        if (buildingData == null || buildingData.m_BUILDING_DATA.m_type != BuildingType)
            return;

        m_buildingData = buildingData;

        // set position
        Set3DPosition(m_buildingData.m_pos.m_localPosition);

        OnSetData(m_buildingData);

        SwitchState(EBuildingHeadIconState.normal);
    }

    protected virtual void OnSetData(BuildingData_Base buildingData)
    {
    }

    public virtual bool BeInfulenced(BuildingData_Base selectBuilding)
    {
        return false;
    }

    /// <summary>
    /// Subclasses see OnSwitchState only on a real change, so asking for the current state again
    /// does nothing.
    /// </summary>
    public void SwitchState(EBuildingHeadIconState state, BuildingData_Base selectBuilding = null)
    {
        if (state != m_iconState)
        {
            m_iconState = state;
            OnSwitchState(state, selectBuilding);
        }
    }

    protected virtual void OnSwitchState(EBuildingHeadIconState state, BuildingData_Base selectBuilding = null)
    {
    }

    public virtual void NormalUpdateInfo()
    {
    }

    public abstract EBuildingType BuildingType
    {
        get;
    }
}
