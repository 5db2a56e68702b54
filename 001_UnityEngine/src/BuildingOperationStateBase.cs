
/// <summary>
/// Base for a building-operation state that holds the building it acts on; entering or SetBuilding
/// stores it and exiting clears it.
/// </summary>
public abstract class BuildingOperationStateBase {
    public BuildingData_Base m_building;
    public abstract EBuildingOperationState State { get; }

    public virtual void EnterState(BuildingData_Base building) {
        m_building = building;
    }
    public virtual void ExitState() {
        m_building = null;
    }
    public virtual void SetBuilding(BuildingData_Base building) {
        m_building = building;
    }
}
