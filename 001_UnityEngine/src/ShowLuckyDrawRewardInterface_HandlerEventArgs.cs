/// <summary>
/// Requests the lucky-draw reward popout, carrying one LUCKY_DRAW_DATA record for the reward.
/// </summary>
public class ShowLuckyDrawRewardInterface_HandlerEventArgs : ShowPopout_HandlerEventArgs
{
    public LUCKY_DRAW_DATA  m_rewardData;

    public ShowLuckyDrawRewardInterface_HandlerEventArgs(LUCKY_DRAW_DATA rewardData) : base(EPopoutType.LuckyDrawReward)
    {
        m_rewardData = rewardData;
    }
}
