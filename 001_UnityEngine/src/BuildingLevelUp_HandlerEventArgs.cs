    /// <summary>
    /// Requests the briefcase building-level-up popout, carrying a previous and a current building
    /// id passed in that order.
    /// </summary>
    public class BuildingLevelUp_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public int m_preBuildingId;
        public int m_curBuildingId;
        public BuildingLevelUp_HandlerEventArgs(int preId , int curId) : base(EPopoutType.Briefcase_BuildingLevelUp)
        {
                m_preBuildingId = preId;
                m_curBuildingId = curId;
        }
    }
