/// <summary>
/// Operation state for a building being moved; it adds only its type.
/// </summary>
public class BuildingOperation_Move : BuildingOperationStateBase {
    public override EBuildingOperationState State {
        get {
            return EBuildingOperationState.Move;
        }
    }

}
