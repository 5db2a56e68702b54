    /// <summary>
    /// Requests the teacher-mission popout and carries no other data.
    /// </summary>
    public class ShowTeacherMissionArgs : ShowPopout_HandlerEventArgs
    {
        public ShowTeacherMissionArgs() : base(EPopoutType.TeacherMission)
        {
        }
    }
