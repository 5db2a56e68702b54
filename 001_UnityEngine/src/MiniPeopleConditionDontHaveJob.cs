/// <summary>
/// Passes once the work state has set the type to DontHaveJob on finding its work cell not useful.
/// </summary>
public class MiniPeopleConditionDontHaveJob : MiniPeopleConditionBase {

    protected override bool ConditionComplete(StrollPeopleData stateData) {
        return stateData.m_stateType == EMiniPeopleStateType.DontHaveJob;
    }
}
