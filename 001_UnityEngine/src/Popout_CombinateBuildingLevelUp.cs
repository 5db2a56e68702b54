/// <summary>
/// Level-up popup for a combined building. It plays a sound, shows the new building and fills the
/// property grid. When the level is above 1, it also shows the entry at index level−2 of that
/// building's id list, e.g. level 3 shows ids[1]. The cast throws if the event has another type.
/// </summary>
public class Popout_CombinateBuildingLevelUp : PopoutBase
{
    public UIBuildingIcon m_preBuilding;
    public UIBuildingIcon m_curBuilding;
    public TT2Grid m_property;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.CombinationBuildingLevelUp);
        CombinateLevelUp_HandlerEventArgs arg = (CombinateLevelUp_HandlerEventArgs)evt;
        int level = TT2Helper.GetBuildingLevel(arg.m_buildingId);
        if (level > 1)
        {
            var ids = TT2Helper.GetBuildingIdsByBuildingId(arg.m_buildingId);
            m_preBuilding.SetData(ids[level - 2]);
        }
        m_curBuilding.SetData(arg.m_buildingId);

        m_property.CreateChildren(arg.m_propertyDatas);
    }
}
