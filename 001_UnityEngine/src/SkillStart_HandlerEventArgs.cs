    /// <summary>
    /// Requests the skill-start popout, carrying the skill building's data.
    /// </summary>
    public class SkillStart_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public BuildingData_Skill m_skill;
        public SkillStart_HandlerEventArgs(BuildingData_Skill building) : base(EPopoutType.SkillStart)
        {
            m_skill = building;
        }
    }
