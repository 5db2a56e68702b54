/// <summary>
/// 过关状态
/// </summary>
public class BalanceState : BattleState 
{
    /// <summary>
    /// 是否播放完错误结算效果
    /// </summary>
    bool m_isShowAllMinesFinished;

    /// <summary>
    /// 是否播放完奖励效果
    /// </summary>
    bool m_isShowMineBounceFinished;

    /// <summary>
    /// 是否 播放完 错误结算效果
    /// </summary>
    bool isShowAllMinesFinished
    {
        get { return m_isShowAllMinesFinished; }
        set { m_isShowAllMinesFinished = value; }
    }

    /// <summary>
    /// 是否 播放完 奖励效果
    /// </summary>
    bool isShowMineBounceFinished
    {
        get { return m_isShowMineBounceFinished; }
        set { m_isShowMineBounceFinished = value; }
    }

    

    public BalanceState(MineBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Balance;
    }

    /// <summary>
    /// Waits for both the reveal and bounce flags. A won game then returns End; otherwise it stays
    /// in Balance and asks the controller for the double-coins tips.
    /// </summary>
    public override BattleStateID Update()
    {
        if (isShowAllMinesFinished && isShowMineBounceFinished)
        {
            if (m_battleCtrl.isGameWin)
            {
                Debugger.Log("[dbg] 从 Balance 到 End");
                return BattleStateID.End;
            }
            else
            {
                // Clearing both flags means ShowDoubleCoinsTips runs once per finished
                // reveal-and-bounce pass, not on every later frame.
                isShowAllMinesFinished = false;
                m_isShowMineBounceFinished = false;

                m_battleCtrl.ShowDoubleCoinsTips();                
            }            
        }

        return m_stateID;
    }

    public override void EnterState()
    {
        // Both flags are cleared before the controller starts the balance sequence, so values left
        // from an earlier visit cannot end it early.
        isShowMineBounceFinished = false;
        isShowAllMinesFinished = false;
        m_battleCtrl.OnEnterBalanceState();
    }

    /// <summary>
    /// 播放完关闭的效果
    /// </summary>
    public void OnFinishedClosingEffect()
    {
        // Starts the mine reveal; OnFinishedShowMines then reports that it is done and starts the
        // bounce.
        m_battleCtrl.ShowAllMines();        
    }

    /// <summary>
    /// 当播放完显示 对错的回调
    /// </summary>
    public void OnFinishedShowMines()
    {
        isShowAllMinesFinished = true;              //此派生类所特有
        // The reveal flag is set before the bounce starts, so Update sees both flags only after
        // OnFinishedShowMinesBounce also runs.
        m_battleCtrl.ShowMineBounce();
    }

    /// <summary>
    /// 当播放完显示 得分回调
    /// </summary>
    public void OnFinishedShowMinesBounce()        //此派生类所特有
    {
        isShowMineBounceFinished = true;
    }
    
}
