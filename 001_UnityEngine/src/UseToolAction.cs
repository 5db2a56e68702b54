/*
 * Uses one carried tool on an adjacent blocking tile that needs it. The first DoAction call checks
 * the tool count, searches the four neighbouring cells on the current level for a
 * BlockTileBehavior that needs this tool and has not already had one used on it, and stores the
 * result. Later calls play the attack and spend the tool. Once the monster's condition is
 * finished, they credit the matching success condition. Results are reported from the second call
 * onward, and Reset clears the attack state for reuse.
 */
using UnityEngine;

/// <summary>
/// 使用道具行为
/// </summary>
public class UseToolAction : CodeAction
{
    /// <summary>
    /// 需要的道具.
    /// </summary>
    public int m_needTool;

    /// <summary>
    /// The matched neighbour; it is set during the search and used by every later call.
    /// </summary>
    private BlockTileBehavior m_monster;

    /// <summary>
    /// 已使用道具标记.
    /// </summary>
    private bool m_usedToolFlag;

    /// <summary>
    /// 播放动画计时器.
    /// </summary>
    private float m_attackTimer;

    /// <summary>
    /// 播放动画时间.
    /// </summary>
    private float m_attackTime;

    /// <summary>
    /// Gets code action type.
    /// </summary>
    /// <value>The code action type.</value>
    public CodeActionType CodeActionType
    {
        get { return CodeActionType.ToolAction; }
    }

    /// <summary>
    /// 执行用道具动作，需要完成以下逻辑判断步骤：
    /// 1. 判断背包里是否有足够的该道具；有：执行步骤2；没有：返回。
    /// 2. 判断是否有空的道具行为块 ：没有，返回。
    ///    有，判断左右下共4个瓦片是否有怪物，没有：返回。
    /// 执行完以上步骤后，如果该瓦片为怪物瓦片，则该怪物死亡，玩家使用道具加1，瓦片状态管理+1，玩家过关条件+1
    /// </summary>
    /// <param name="parameters">Parameters.</param>
    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        if (!m_runOnceFlag)
        {
            parameters.m_currentAction = this;
            
            // 判断是否有足够的道具
            if (parameters.m_toolDatas[m_needTool].m_currentCount == 0)
            {
                // With no tools left the action fails without searching, still deferring the
                // result to the next call.
                m_runOnceFlag = true;
                m_finalStatus = CodeActionStatus.ActionFailed;
                return CodeActionStatus.Running;
            }
            
            // 开始判断四个方向是否有怪物。
            int nextRow = parameters.m_curTile.Row + 1;
            int nextColumn = parameters.m_curTile.Column;
            int curLevel = parameters.m_curTile.Level;

            // Neighbours are tried in the order row + 1, column + 1, row - 1, column - 1; the
            // first that needs this tool and is not in the AfterUseTool state wins.
            m_monster = GetTileBehavior<BlockTileBehavior>(parameters, nextRow, nextColumn, curLevel);

            if (m_monster == null || !m_monster.CheckIsNeedTool(m_needTool) || m_monster.TileStatus == (int)TileStatus.AfterUseTool)
            {
                nextRow = parameters.m_curTile.Row;
                nextColumn = parameters.m_curTile.Column + 1;
                m_monster = GetTileBehavior<BlockTileBehavior>(parameters, nextRow, nextColumn, curLevel);
            }

            if (m_monster == null || !m_monster.CheckIsNeedTool(m_needTool) || m_monster.TileStatus == (int)TileStatus.AfterUseTool)
            {
                nextRow = parameters.m_curTile.Row - 1;
                nextColumn = parameters.m_curTile.Column;
                m_monster = GetTileBehavior<BlockTileBehavior>(parameters, nextRow, nextColumn, curLevel);
            }

            if (m_monster == null || !m_monster.CheckIsNeedTool(m_needTool) || m_monster.TileStatus == (int)TileStatus.AfterUseTool)
            {
                nextRow = parameters.m_curTile.Row;
                nextColumn = parameters.m_curTile.Column - 1;
                m_monster = GetTileBehavior<BlockTileBehavior>(parameters, nextRow, nextColumn, curLevel);
            }

            if (m_monster != null && m_monster.CheckIsNeedTool(m_needTool) && m_monster.TileStatus != (int)TileStatus.AfterUseTool)
            {
                // The chosen tile is added to the shared special-tile list as soon as it is found.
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
        else
        {
            if (m_finalStatus == CodeActionStatus.Succeed)
            {
                if (parameters.m_petController != null && parameters.m_petObject != null)
                {
                    if (!m_usedToolFlag)
                    {
                        // Hands the monster's effect to the controller so PlaySpecialEffect can
                        // trigger it during the attack.
                        parameters.m_petController.m_specialEffectAction = m_monster.PlayTileEffect;
                        m_attackTime = parameters.m_petController.PlayAttackAnim();
                        m_attackTimer = 0.0f;
                        m_usedToolFlag = true;
                        // The tool is spent once, when the attack starts; on the path with no pet,
                        // no tool is spent.
                        parameters.m_toolDatas[m_needTool].UpdateCount(-1, true);
                        return CodeActionStatus.Running;
                    }
                    else
                    {
                        if (m_attackTimer >= m_attackTime)
                        {
                            parameters.m_petController.PlayRestAnim();
                            if (m_monster.CheckIsConditionFinish())
                            {
                                int killMonsterCondition = 0;
                                // Finds the first success condition that lists this tile's
                                // behaviour ID; if none does, the lookup below uses condition ID
                                // 0.
                                foreach(SuccessCondition other in parameters.m_successConditions)
                                {
                                    // 由于成功条件id不重复，所以若存在，返回一次即可。
                                    if(other.ObjectIDs.Contains(m_monster.TileBehaviorID))
                                    {
                                        killMonsterCondition = other.ConditionID;
                                        break;
                                    }
                                }
                                
                                m_monster.UpdateKillMonsterCount();

                                GetCollectableData temp = null;

                                // Only a star-progress entry for that condition is incremented; a
                                // missing entry is skipped.
                                if(parameters.m_curGetStarDatas.TryGetValue(killMonsterCondition, out temp))
                                {
                                    temp.UpdateCount(1, true);
                                }
                            }
                        }
                        else
                        {
                            // The timer runs at twice fixed-step time, so the wait is half of
                            // PlayAttackAnim's result: a 1.0 s clip gives 1.3, which is waited out
                            // in about 0.65 s.
                            m_attackTimer += Time.fixedDeltaTime * 2;
                            return CodeActionStatus.Running;
                        }
                    }
                }

                // Reached after the attack wait, or at once when there is no pet or controller to
                // animate.
                parameters.m_lastAction = this;
                Reset();
                return CodeActionStatus.Succeed;
            }
            else
            {
                parameters.m_lastAction = this;
                Reset();
                return CodeActionStatus.ActionFailed;
            }
        }
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    protected override void Reset()
    {
        base.Reset();
        m_usedToolFlag = false;
        m_attackTimer = 0.0f;
    }
}
