/// <summary>
/// Operation state for a selected building; it adds only its type.
/// </summary>
public class BuildingOperation_Select : BuildingOperationStateBase {
    public override EBuildingOperationState State {
        get {
            return EBuildingOperationState.Select;
        }
    }
}
