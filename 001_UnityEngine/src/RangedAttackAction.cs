/*
 * Ranged attack step. On its first call it looks for a visible monster two cells away in one of
 * four directions, where the cell in between must hold a tile one level above or below the pet.
 * Later calls play the attack and ranged animations, wait for their combined length, then credit
 * the kill through AttackActionBase and reset. Without a usable target, the next call records the
 * action as last and returns ActionFailed.
 */
using UnityEngine;

/// <summary>
/// 怪物远程攻击，范围是上下左右各隔一格
/// </summary>
public class RangedAttackAction : AttackActionBase
{
    private ParticleSystem m_weaponPrefab;    //武器预设
    public CodeActionType CodeActionType
    {
        get
        {
            return CodeActionType.RangedAttack;
        }
    }

    /// <summary>
    /// The weapon particle system is later passed to PlayRangedAttackAnim on the pet controller.
    /// </summary>
    public void Init(ParticleSystem weaponPrefab)
    {
        m_weaponPrefab = weaponPrefab;
    }

    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        // 如果朝向并不是朝着怪物则播放旋转动画。如果朝向是怪物的方向则播放一次攻击动画
        if (!m_runOnceFlag)
        {
            parameters.m_currentAction = this;

            m_monster = CheckRangeAttackMonster(parameters);

            // Uses the same acceptance rule as the melee attack: the monster must exist, have
            // m_needTool equal to HIDE and not be hidden.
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
            if (parameters.m_petObject != null && parameters.m_petController != null)
            {
                if (!m_attackFlag)
                {
                    m_attackTimer = 0.0f;
                    m_attackFlag = true;

                    // Fills m_attackTime from the animations before the waiting branch below
                    // starts comparing against it.
                    PlayRangedAttackAnim(parameters, m_monster);
                    Debugger.LogDebug("[jdoe] RangedAttackAction attackTime = {0}", m_attackTime);
                    return CodeActionStatus.Running;
                }
                else
                {
                    if (m_attackTimer < m_attackTime)
                    {
                        Debugger.LogDebug("[jdoe] RangedAttackAction m_attackTimer = {0}", m_attackTimer);
                        // Advances by twice the fixed step on each call.
                        m_attackTimer += Time.fixedDeltaTime * 2;
                        return CodeActionStatus.Running;
                    }
                    UpdateMonsterSuccessCondition(parameters);
                    return CodeActionStatus.Succeed;
                }
            }
            UpdateMonsterSuccessCondition(parameters);
            return CodeActionStatus.Succeed;
        }
        parameters.m_lastAction = this;
        Reset();
        return CodeActionStatus.ActionFailed;
    }

    //播放远程攻击动画
    private void PlayRangedAttackAnim(ActionParameters parameters, MonsterTileBehavior monster)
    {
        parameters.m_petController.m_specialEffectAction = monster.PlayRangedAttackTileEffect;
        // Adds the attack animation length to m_attackTime, which starts at zero each run, and
        // then lets the ranged animation change it through the ref parameter.
        m_attackTime += parameters.m_petController.PlayAttackAnim();
        parameters.m_petController.PlayRangedAttackAnim(monster, m_weaponPrefab, ref m_attackTime);
    }

    //查找上下左右的方块
    private MonsterTileBehavior CheckRangeAttackMonster(ActionParameters parameters)
    {
        // Directions are tried in the order row+1, column+1, row−1, column−1, and the first
        // visible monster found is returned.
        int row, column, curRow, curColumn, nextRawLevel;
        MonsterTileBehavior target = null;
        curRow = parameters.m_curTile.Row;
        curColumn = parameters.m_curTile.Column;
        row = curRow + 1;
        column = curColumn;
        // Example: the pet is at row 3, column 4, level 1. If cell (4,4) has a tile at level 2 or
        // 0, the monster is looked for at (5,4) on level 1, the pet's own level rather than the
        // level found in between.
        if (IsNextTileInDifferentLevel(parameters, row, column, out nextRawLevel))
        {
            row++;
            // GetTileBehavior turns the pet toward the target, even a hidden one, and returns null
            // when the far cell is off the map.
            target = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, parameters.m_curTile.Level);
            if (target != null && target.TileStatus != TileStatusping.HIDE)
            {
                return target;
            }
        }

        row = curRow;
        column = curColumn + 1;
        if (IsNextTileInDifferentLevel(parameters, row, column, out nextRawLevel))
        {
            column++;
            target = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, parameters.m_curTile.Level);
            if (target != null && target.TileStatus != TileStatusping.HIDE)
            {
                return target;
            }
        }

        row = curRow - 1;
        column = curColumn;
        if (IsNextTileInDifferentLevel(parameters, row, column, out nextRawLevel))
        {
            row--;
            target = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, parameters.m_curTile.Level);
            if (target != null && target.TileStatus != TileStatusping.HIDE)
            {
                return target;
            }
        }

        row = curRow;
        column = curColumn - 1;
        if (IsNextTileInDifferentLevel(parameters, row, column, out nextRawLevel))
        {
            column--;
            target = GetTileBehavior<MonsterTileBehavior>(parameters, row, column, parameters.m_curTile.Level);
            if (target != null && target.TileStatus != TileStatusping.HIDE)
            {
                return target;
            }
        }

        return null;
    }

    //寻找上面的方块
    private bool IsNextTileInDifferentLevel(ActionParameters parameters, int row, int column, out int level)
    {
        // Tries the level above first, then the level below. It returns false when the cell is off
        // the map or has neither level, which leaves level at the pet's own level.
        level = parameters.m_curTile.Level;
        int nextRawLevel = level + 1;
        if (parameters.IsLevelOutOfRange(row, column, nextRawLevel))
        {
            nextRawLevel = level - 1;
            if (parameters.IsLevelOutOfRange(row, column, nextRawLevel))
            {
                return false;
            }
        }
        level = nextRawLevel;
        return true;
    }

}
