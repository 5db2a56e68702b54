/*
 * Defines the melee attack step of a player's program. On its first call it searches the four
 * neighbouring cells for a visible monster and records success or failure. Later calls play the
 * attack animation and wait for it, and then AttackActionBase credits the kill to the level's
 * counters. Each DoAction call advances one step and returns Running until the outcome is final,
 * and both Succeed and ActionFailed leave the action reset so it can run again.
 */
using UnityEngine;

/// <summary>
/// 怪物遭遇的对手。
/// </summary>
public class AttackActionBase : CodeAction
{
    protected MonsterTileBehavior m_monster; // 用于标记怪物的当前方块坐标。
    protected TileData m_nextTile;
    protected bool m_attackFlag; // 用于标记怪物的当前的攻击动作。
    /// <summary>
    /// m_attackTimer counts up toward m_attackTime, which is the length returned by the pet's
    /// attack animation; Reset zeroes both.
    /// </summary>
    protected float m_attackTimer;
    protected float m_attackTime;

    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        return CodeActionStatus.Running;
    }

    /// <summary>
    /// Runs once the attack has finished. It returns the pet to its rest animation and, only when
    /// the monster's health is zero, credits the kill; it then records this action as the last one
    /// and resets.
    /// </summary>
    protected void UpdateMonsterSuccessCondition(ActionParameters parameters)
    {
        if (parameters.m_petController != null)
        {
            parameters.m_petController.PlayRestAnim();
        }
        // 用于判断怪物被玩家成功杀死的消息分发，根据怪物当前HP进行打击统计，并且判断是否列入关卡通关条件中
        if (m_monster.m_hp.m_currentHealth == 0)
        {
            int id = 0;
            // The first success condition that lists this monster's ID supplies the counter key.
            // If no condition lists it, id stays 0 and the lookup below uses key 0.
            foreach (var condition in parameters.m_successConditions)
            {
                if (condition.ObjectIDs.Contains(m_monster.TileBehaviorID))
                {
                    id = condition.ConditionID;
                    break;
                }
            }

            GetCollectableData getStarData = null;
            if (parameters.m_curGetStarDatas.TryGetValue(id, out getStarData))
            {
                getStarData.UpdateCount(1, true, false);
            }
            m_monster.UpdateKillMonsterCount();
        }
        parameters.m_lastAction = this;
        Reset();
    }

    protected override void Reset()
    {
        base.Reset();
        m_attackFlag = false;
        m_attackTimer = 0.0f;
        m_attackTime = 0.0f;
    }
}

/// <summary>
/// 怪物遭遇的对手。
/// </summary>
public class AttackAction : AttackActionBase
{
    public CodeActionType CodeActionType
    {
        get
        {
            return CodeActionType.Attack;
        }
    }

    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        // 如果朝向并不是朝着怪物则播放旋转动画。如果朝向是怪物的方向则播放一次攻击动画
        if (!m_runOnceFlag)
        {
            parameters.m_currentAction = this;
            // Probes the neighbours at the pet's level in a fixed order: row+1, column+1, row−1,
            // column−1, keeping the first visible monster. Any probe that finds a monster
            // component also turns the pet toward it, even a hidden one, so the pet ends up facing
            // the last probed cell that held a monster.
            int row = parameters.m_curTile.Row + 1;
            int column = parameters.m_curTile.Column;
            int level = parameters.m_curTile.Level;

            m_monster = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, level);

            if (m_monster == null || m_monster.TileStatus == TileStatusping.HIDE)
            {
                row = parameters.m_curTile.Row;
                column = parameters.m_curTile.Column + 1;
                m_monster = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, level);
            }

            if (m_monster == null || m_monster.TileStatus == TileStatusping.HIDE)
            {
                row = parameters.m_curTile.Row - 1;
                column = parameters.m_curTile.Column;
                m_monster = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, level);
            }

            if (m_monster == null || m_monster.TileStatus == TileStatusping.HIDE)
            {
                row = parameters.m_curTile.Row;
                column = parameters.m_curTile.Column - 1;
                m_monster = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, level);
            }

            // A target is accepted only when it exists, its m_needTool equals HIDE and it is not
            // hidden; accepted monsters are added to m_specialTileLists. The stored m_finalStatus
            // decides what later calls do, so this first call always reports Running.
            if (m_monster != null && m_monster.m_needTool == TileStatusping.HIDE && m_monster.TileStatus != TileStatusping.HIDE)
            {
                parameters.m_specialTileLists.Add(m_monster);
                m_finalStatus = CodeActionStatus.Succeed;
            }
            else
            {
                m_finalStatus = CodeActionStatus.ActionFailed;
            }
            m_runOnceFlag = true;
            return CodeActionStatus.Running;
        }

        if (m_finalStatus == CodeActionStatus.Succeed)
        {
            if (parameters.m_petController != null && parameters.m_petObject != null)
            {
                if (!m_attackFlag)
                {
                    m_attackFlag = true;
                    // Hands the monster's tile effect to the pet controller before the attack
                    // animation starts.
                    parameters.m_petController.m_specialEffectAction = m_monster.PlayTileEffect;
                    m_attackTime = parameters.m_petController.PlayAttackAnim();
                    m_attackTimer = 0.0f;
                    return CodeActionStatus.Running;
                }
                else
                {
                    if (m_attackTimer < m_attackTime)
                    {
                        // The timer grows by twice the fixed step on each call, so a 1.0 s
                        // animation with a 0.02 s step completes after about 25 calls.
                        m_attackTimer += Time.fixedDeltaTime * 2;
                        return CodeActionStatus.Running;
                    }
                    UpdateMonsterSuccessCondition(parameters);
                    return CodeActionStatus.Succeed;
                }
            }
            // Without a pet object or controller there is no animation to wait for, so the kill is
            // credited at once.
            UpdateMonsterSuccessCondition(parameters);
            return CodeActionStatus.Succeed;
        }
        // On the failure path the action is still recorded as the last action and reset, so it can
        // run again.
        parameters.m_lastAction = this;
        Reset();
        return CodeActionStatus.ActionFailed;
    }
}
