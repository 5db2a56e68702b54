    /// <summary>
    /// Requests the obstacle-info popout, carrying the data of the obstacle to show.
    /// </summary>
    public class ShowObstacleInfo_HandlerEventArgs : ShowPopout_HandlerEventArgs
    {
        public BuildingData_Obstacle m_obstacle;

        public ShowObstacleInfo_HandlerEventArgs(BuildingData_Obstacle obs) : base(EPopoutType.ObsInfo)
        {
                m_obstacle = obs;
        }
    }
