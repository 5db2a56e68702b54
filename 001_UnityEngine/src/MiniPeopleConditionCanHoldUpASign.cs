/// <summary>
/// Passes while the person's canHoldUpASign flag is set; the sign-holding state clears it on entry.
/// </summary>
public class MiniPeopleConditionCanHoldUpASign : MiniPeopleConditionBase {
    protected override bool ConditionComplete(StrollPeopleData stateData) {
        return stateData.canHoldUpASign;
    }
}
