/*
 * Walks the pet one tile forward, backward, left or right on the same level. The first DoAction
 * call runs SetData, which checks the grid, the tile's level and reachability, turns the pet, and
 * stores the target and the result. Later calls either let PlayerController's FixedUpdate carry
 * the pet forward until it is close enough to the target, dropping footprints on the way, or play
 * a short failed-move animation before reporting failure. Every finishing path calls Reset so the
 * instance can be reused.
 */
using UnityEngine;

/// <summary>
/// MovementAction.
/// </summary>
public class MovementAction : CodeAction
{
    /// <summary>
    /// 动画播放误差.
    /// </summary>
    protected const float m_esplion = 0.005f;

    /// <summary>
    /// 播放动画的时间.
    /// </summary>
    protected const float m_playAnimationTime = 0.4f;

    /// <summary>
    /// 移动方向.
    /// </summary>
    public Direction m_moveDirection;

    /// <summary>
    /// 移动目标点.
    /// </summary>
    protected Vector3 m_target;

    /// <summary>
    /// 该移动动作的目标瓦片数据.
    /// </summary>
    protected TileData m_nextTile;

    /// <summary>
    /// 播放动画计时.
    /// </summary>
    protected float m_animationTimer;

    /// <summary>
    /// 是否已经播放移动动作.
    /// </summary>
    private bool m_hasPlayMove;

    /// <summary>
    /// Gets code action type.
    /// </summary>
    /// <value>The code action type.</value>
    public CodeActionType CodeActionType
    {
        get
        {
            // None, Up and Down fall back to MoveForward.
            switch(m_moveDirection)
            {
                case Direction.Forward:
                    return CodeActionType.MoveForward;
                case Direction.Backward:
                    return CodeActionType.MoveBackward;
                case Direction.Left:
                    return CodeActionType.MoveLeft;
                case Direction.Right:
                    return CodeActionType.MoveRight;
            }
            
            return CodeActionType.MoveForward;
        }
    }

    /// <summary>
    /// Dos the action.
    /// </summary>
    /// <returns>The action.</returns>
    /// <param name="parameters">Parameters.</param>
    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        if(!m_runOnceFlag)
        {
            // Only the four horizontal directions reach SetData, and each targets the neighbouring
            // cell.
            switch(m_moveDirection)
            {
                case Direction.Forward:
                    SetData(parameters, parameters.m_curTile.Row + 1, parameters.m_curTile.Column);
                    break;
                case Direction.Backward:
                    SetData(parameters, parameters.m_curTile.Row - 1, parameters.m_curTile.Column);
                    break;
                case Direction.Left:
                    SetData(parameters, parameters.m_curTile.Row, parameters.m_curTile.Column - 1);
                    break;
                case Direction.Right:
                    SetData(parameters, parameters.m_curTile.Row, parameters.m_curTile.Column + 1);
                    break;
            }

            // The outcome set by SetData is acted on from the next call.
            return CodeActionStatus.Running;
        }
        else
        {
            if(m_finalStatus == CodeActionStatus.Succeed)
            {
                if(parameters.m_petController != null)
                {
                    // Turns on the forward motion that PlayerController.FixedUpdate applies each
                    // fixed step; this action only watches the distance.
                    parameters.m_petController.EnableMove();
                    PlayMoveAnimation(parameters);
                    
                    // The arrival test uses a squared distance of 0.005, about 0.07 units. With
                    // m_petSpeed 1.1 and a 0.02 s fixed step the pet moves 0.022 per step, which
                    // is less than that radius, so it cannot step over the window.
                    if((m_target - parameters.m_petObject.position).sqrMagnitude < m_esplion)
                    {
                        parameters.m_petController.DisableMove();
                        // Snaps to the exact target so small per-step errors do not build up over
                        // several moves.
                        parameters.m_petObject.position = m_target;
                        parameters.m_curTile = m_nextTile;
                        parameters.m_lastAction = this;
                        Reset();
                        return CodeActionStatus.Succeed;
                    }
                    else
                    {
                        Transform tileTf = m_nextTile.m_tileTransform;
                        // Footprints sit just above the target tile: with the tile at y 0 and a
                        // scale of 1, ypos is 1 / 1.8 + 0.035, about 0.59.
                        float ypos = tileTf.position.y + tileTf.lossyScale.y / 1.8f + 0.035f;
                        parameters.m_petController.CreateFoot(ypos);
                        return CodeActionStatus.Running;
                    }
                }
                else
                {
                    parameters.m_curTile = m_nextTile;
                    parameters.m_lastAction = this;
                    Reset();
                    return CodeActionStatus.Succeed;
                }
            }
            else
            {
                if(parameters.m_petController != null)
                {
                    // A failed move still plays the run animation in place for 0.4 s of fixed-step
                    // time before idling, because EnableMove is never called on this path.
                    if(m_animationTimer < m_playAnimationTime)
                    {
                        PlayMoveAnimation(parameters);
                        m_animationTimer += Time.fixedDeltaTime;
                        return CodeActionStatus.Running;
                    }
                    else
                    {
                        PlayRestAnimation(parameters);
                        Reset();
                        parameters.m_lastAction = this;
                        return m_finalStatus;
                    }
                }
                else
                {
                    Reset();
                    return m_finalStatus;
                }
            }
        }
    }

    /// <summary>
    /// Reset this instance.
    /// </summary>
    protected override void Reset()
    {
        base.Reset();
        m_hasPlayMove = false;
        m_animationTimer = 0.0f;
    }

    /// <summary>
    /// Plays the move animation.
    /// </summary>
    protected void PlayMoveAnimation(ActionParameters parameters)
    {
        if(!m_hasPlayMove)
        {
            parameters.m_petController.PlayMoveAnim();
            m_hasPlayMove = true;
        }
    }

    /// <summary>
    /// 判断下一个瓦片，并给Action赋值。
    /// </summary>
    /// <param name="parameters">Parameters.</param>
    /// <param name="nextRow">Next row.</param>
    /// <param name="nextColumn">Next column.</param>
    protected void SetData(ActionParameters parameters, int nextRow, int nextColumn)
    {
        // Set before any check, so every exit, including out-of-range, moves the action into its
        // second phase.
        m_runOnceFlag = true;
        parameters.m_currentAction = this;

        // 判断是否大于总行数或者总列数。
        if (parameters.IsOutOfRange(nextRow, nextColumn))
        {
            m_finalStatus = CodeActionStatus.ActionFailed;
            return;
        }

        TileData curTileData = parameters.m_curTile;
        int curLevel = curTileData.Level;

        // Only a tile on the same level as the current one is a valid target, unlike JumpAction,
        // which looks one level up or down.
        if (parameters.m_levelTileDatas[nextRow][nextColumn].TryGetValue(curLevel, out m_nextTile))
        {
            Transform curTf = curTileData.m_tileTransform;
            Transform nextTf = m_nextTile.m_tileTransform;

            if(parameters.m_petObject != null && parameters.m_petController != null)
            {
                m_target = nextTf.position;
                Vector3 deltaPos = m_target - curTf.position;
                deltaPos.y = 0.0f;
                // The facing is set even when the tile turns out unreachable, so the pet turns
                // toward a blocked tile before its failed-move animation.
                parameters.m_petObject.forward = deltaPos;
                // The target keeps the pet's own height, so the arrival check measures horizontal
                // distance only.
                m_target.y = parameters.m_petObject.position.y;
            }

            if (!TilePrefabDataLoader.IsTargetTileCanReach(m_nextTile))
            {
                m_finalStatus = CodeActionStatus.ActionFailed;
                return;
            }

            PrePlayToolTileEffect(m_nextTile);
            m_finalStatus = CodeActionStatus.Succeed;
            return;
        }
        else
        {
            m_finalStatus = CodeActionStatus.ActionFailed;
        }
    }
}
