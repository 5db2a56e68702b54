/// <summary>
/// WhileAction.
/// </summary>
public class WhileAction : ConditionAction
{
    /// <summary>
    /// 开始点的瓦片数据.
    /// </summary>
    public TileData m_starTile;

    /// <summary>
    /// Dos the action.
    /// </summary>
    /// <returns>The action.</returns>
    /// <param name="parameters">Parameters.</param>
    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        // Until CanRunAction allows running, the first call only records the start tile, shows the
        // rest animation and evaluates the loop condition from the current tile's Status, inverted
        // when IsInvert is set.
        if (!CanRunAction())
        {
            if (!m_runOnceFlag)
            {
                parameters.m_currentAction = this;
                PlayRestAnimation(parameters);
                m_starTile = parameters.m_curTile;
                int status = parameters.m_curTile.Status;
                m_canDoAction = IsInvert ? m_conditionType != status : m_conditionType == status;
                m_runOnceFlag = true;
            }
        }
        else
        {
            if (m_firstSetLastAction)
            {
                parameters.m_lastAction = this;
                m_firstSetLastAction = false;
            }

            // A false condition ends the loop normally with Succeed.
            if (!m_canDoAction)
            {
                Reset();
                return CodeActionStatus.Succeed;
            }

            // Children run one step at a time, in order. Only Succeed advances to the next child,
            // Running repeats the same child, and ActionFailed ends the loop with that failure.
            if (m_actionIdx < m_kidActions.Count)
            {
                CodeActionStatus resultStatus = m_kidActions[m_actionIdx].DoAction(parameters);

                if (resultStatus == CodeActionStatus.Succeed)
                {
                    m_actionIdx += 1;
                }
                else if (resultStatus == CodeActionStatus.ActionFailed)
                {
                    Reset();
                    return resultStatus;
                }
            }
            else
            {
                // A full pass resets the loop state and returns Running so the caller keeps
                // stepping it; the start tile was recorded when the pass began.
                Reset();

                // 如果走一圈又回到原点，则报未通关。
                if (m_starTile == parameters.m_curTile)
                {
                    return CodeActionStatus.ActionFailed;
                }
            }
        }

        return CodeActionStatus.Running;
    }
}
