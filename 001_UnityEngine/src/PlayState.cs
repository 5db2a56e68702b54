/*
 * Playing state that counts the level time down each frame and chooses the next state from the
 * controller's win and revive flags. The timer restarts from LevelTime on every entry, including a
 * return from Failed.
 */
using UnityEngine;

/// <summary>
/// 闯关模式游戏进行中状态
/// </summary>
public class PlayState : BattleState
{
    float m_leftTime;

    public PlayState(MineBattleController ctrl) : base(ctrl)
    {
        m_stateID = BattleStateID.Playing;
    }

    public override BattleStateID Update()
    {
        // A win is checked before the timer, so it wins over running out of time.
        if (m_battleCtrl.isGameWin)
        {
            return BattleStateID.Balance;
        }

        // A countdown reaching zero is only acted on in the next frame. For example, 0.01 s left
        // with a 0.02 s frame clamps to 0 and shows 0; the following frame calls OnTimesUp and
        // moves to Balance if a revive time exists, otherwise to Failed.
        if (m_leftTime <= 0)
        {
            m_leftTime = 0;
            m_battleCtrl.OnTimesUp();
            if (m_battleCtrl.hadReviveTime)
            {
                return BattleStateID.Balance;
            }
            else
            {
                return BattleStateID.Failed;
            }            
        }
        m_leftTime -= Time.deltaTime;
        // Clamped so the display never shows a negative time.
        m_leftTime = Mathf.Max(m_leftTime, 0);
        m_battleCtrl.UpdateLeftTime(m_leftTime);

        return base.Update();
    }

    public override void EnterState()
    {
        m_leftTime = m_battleCtrl.LevelTime;
        m_battleCtrl.OnEnterPlayState();
    }

    public override void LeaveState()
    {
        m_battleCtrl.OnLeavePlayState();
    }
}
