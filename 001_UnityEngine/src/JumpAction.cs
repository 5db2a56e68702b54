/*
 * Moves the pet one tile in a direction onto a tile exactly one level higher or lower, spread over
 * repeated DoAction calls. The first call picks the target tile from the shared ActionParameters
 * grid, stores success or failure in m_finalStatus and returns Running. Later calls either report
 * the stored failure or, when a pet is present, start PlayerController's jump and wait out its
 * returned duration before moving m_curTile to the target. Reset clears the jump timers after a
 * completed jump.
 */
using UnityEngine;

/// <summary>
/// JumpAction.
/// </summary>
public class JumpAction : CodeAction
{
    /// <summary>
    /// 跳到哪个方向。
    /// </summary>
    public Direction m_jumpDirection = Direction.None;

    /// <summary>
    /// 该Action目标瓦片。
    /// </summary>
    private TileData m_nextTile;

    private float m_jumpTime;
    private float m_jumpTimer;
    private bool m_hasJump;

    /// <summary>
    /// Gets code action type.
    /// </summary>
    /// <value>The code action type.</value>
    public CodeActionType CodeActionType
    {
        get
        {
            // Direction.None, Up and Down have no jump type of their own and fall back to
            // JumpLeft.
            switch(m_jumpDirection)
            {
                case Direction.Forward:
                    return CodeActionType.JumpForward;
                case Direction.Backward:
                    return CodeActionType.JumpBackward;
                case Direction.Left:
                    return CodeActionType.JumpLeft;
                case Direction.Right:
                    return CodeActionType.JumpRight;
            }
            
            return CodeActionType.JumpLeft;
        }
    }

    /// <summary>
    /// 根据传进来的对象的名称拼出移动的方向
    /// </summary>
    /// <param name="name">Name.</param>
    public void SetDirectionWithObjectName(string name)
    {
        // Any other name leaves the current direction unchanged.
        switch(name)
        {
            case "forward":
                m_jumpDirection = Direction.Forward;
                break;
            case "back":
                m_jumpDirection = Direction.Backward;
                break;
            case "left":
                m_jumpDirection = Direction.Left;
                break;
            case "right":
                m_jumpDirection = Direction.Right;
                break;
        }
    }

    /// <summary>
    /// Sets the direction.
    /// </summary>
    /// <param name="direction">Direction.</param>
    public void SetDirection(Direction direction)
    {
        m_jumpDirection = direction;
    }

    /// <summary>
    /// 判断目标瓦片能否移动至少
    /// </summary>
    /// <returns>是否能移动.</returns>
    /// <param name="parameters">Parameters.</param>
    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        if(!m_runOnceFlag)
        {
            parameters.m_currentAction = this;
            int nextRow = 0;
            int nextColumn = 0;

            m_runOnceFlag = true;
            TileData curTileData = parameters.m_curTile;
            int curLevel = curTileData.Level;

            // Forward and Backward change the row and Left and Right change the column; Up and
            // Down keep both, so the jump targets the current cell.
            switch(m_jumpDirection)
            {
                case Direction.Forward:
                    nextRow = curTileData.Row + 1;
                    nextColumn = curTileData.Column;
                    break;
                case Direction.Backward:
                    nextRow = curTileData.Row - 1;
                    nextColumn = curTileData.Column;
                    break;
                case Direction.Left:
                    nextRow = curTileData.Row;
                    nextColumn = curTileData.Column - 1;
                    break;
                case Direction.Right:
                    nextRow = curTileData.Row;
                    nextColumn = curTileData.Column + 1;
                    break;
                case Direction.Up:
                    curLevel += 1;
                    nextRow = curTileData.Row;
                    nextColumn = curTileData.Column;
                    break;
                case Direction.Down:
                    curLevel -= 1;
                    nextRow = curTileData.Row;
                    nextColumn = curTileData.Column;
                    break;
            }

            // 判断是否大于总行数或者总列数。
            if(parameters.IsOutOfRange(nextRow, nextColumn))
            {
                m_finalStatus = CodeActionStatus.ActionFailed;
                // The failure is not returned yet; it is stored and reported on the next call, so
                // every outcome takes at least two calls.
                return CodeActionStatus.Running;
            }

            // 先尝试跳到高一层的瓦片，再尝试跳到低一层的瓦片。
            curLevel = curTileData.Level + 1;

            // The target must exist at that level in the cell's level dictionary and pass
            // IsTargetTileCanReach; on success the tool-tile effect is prepared before the jump
            // starts.
            if(parameters.m_levelTileDatas[nextRow][nextColumn].TryGetValue(curLevel, out m_nextTile) && TilePrefabDataLoader.IsTargetTileCanReach(m_nextTile))
            {
                m_finalStatus = CodeActionStatus.Succeed;
                PrePlayToolTileEffect(m_nextTile);
                return CodeActionStatus.Running;
            }

            curLevel = curTileData.Level - 1;

            if(parameters.m_levelTileDatas[nextRow][nextColumn].TryGetValue(curLevel, out m_nextTile) && TilePrefabDataLoader.IsTargetTileCanReach(m_nextTile))
            {
                m_finalStatus = CodeActionStatus.Succeed;
                PrePlayToolTileEffect(m_nextTile);
                return CodeActionStatus.Running;
            }

            m_finalStatus = CodeActionStatus.ActionFailed;
            return CodeActionStatus.Running;
        }
        else
        {
            if(m_finalStatus == CodeActionStatus.Succeed)
            {
                if(parameters.m_petObject != null && parameters.m_petController != null)
                {
                    if(!m_hasJump)
                    {
                        m_hasJump = true;

                        Vector3 target = m_nextTile.m_tileTransform.position;
                        Vector3 deltaPos = target - parameters.m_curTile.m_tileTransform.position;
                        // Only the horizontal offset sets the facing, so jumping up or down a
                        // level does not tilt the pet.
                        deltaPos.y = 0.0f;

                        // Skipped when the target is straight above or below, since a zero vector
                        // gives no facing.
                        if(deltaPos != Vector3.zero)
                        {
                            parameters.m_petObject.forward = deltaPos;
                        }

                        // Aims half a unit above the tile's position; the returned clip length
                        // becomes this action's wait time.
                        target.y += 0.5f;
                        m_jumpTime = parameters.m_petController.PlayJumpAnim(target);

                        return CodeActionStatus.Running;
                    }
                    else
                    {
                        // Counts in fixed-step time, so the wait matches the jump only when
                        // DoAction is called once per fixed step, as the Jump coroutine also
                        // advances once per fixed update.
                        m_jumpTimer += Time.fixedDeltaTime;

                        if(m_jumpTimer > m_jumpTime)
                        {
                            // The logical current tile changes only after the wait, so the next
                            // action starts from the landed tile.
                            parameters.m_curTile = m_nextTile;
                            parameters.m_lastAction = this;
                            Reset();
                            return CodeActionStatus.Succeed;
                        }
                        else
                        {
                            return CodeActionStatus.Running;
                        }
                    }
                }
                else
                {
                    // With no pet to animate, the move is committed at once.
                    parameters.m_curTile = m_nextTile;
                    parameters.m_lastAction = this;
                    Reset();
                    return CodeActionStatus.Succeed;
                }
            }
            else
            {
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
        // Clears the jump state so the same instance can run again.
        m_hasJump = false;
        m_jumpTimer = 0.0f;
        m_jumpTime = 0.0f;
    }
}
