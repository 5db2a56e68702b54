/// <summary>
/// Operation state with no building in use; it adds only its type.
/// </summary>
public class BuildingOperation_Normal : BuildingOperationStateBase {
    public override EBuildingOperationState State {
        get {
            return EBuildingOperationState.Normal;
        }
    }
}
