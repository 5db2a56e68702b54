/// <summary>
/// Casts the generic state data to StrollPeopleData, stores it in m_stateData, then returns the
/// subclass's typed check.
/// </summary>
public abstract class MiniPeopleConditionBase : ConditionBase {

    protected StrollPeopleData m_stateData;

    protected abstract bool ConditionComplete(StrollPeopleData stateData);

    sealed public override bool ConditionComplete(StateDataBase dataBase) {
        // Stored before the typed call, so subclasses that read m_stateData see the same object as
        // their stateData argument.
        m_stateData = (StrollPeopleData)dataBase;
        return ConditionComplete(m_stateData);
    }

}
