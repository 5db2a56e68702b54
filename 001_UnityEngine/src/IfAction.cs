/// <summary>
/// Conditional block. During its start delay it compares the current tile's Status with the
/// condition type once, inverting the result when IsInvert is set. It then either skips all
/// children and succeeds, or runs them one per call until all succeed or one fails.
/// </summary>
public class IfAction : ConditionAction
{
    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        if (!CanRunAction())
        {
            if (!m_runOnceFlag)
            {
                parameters.m_currentAction = this;
                PlayRestAnimation(parameters);
                int checkType = parameters.m_curTile.Status;
                // Example: condition 2 on a tile whose Status is 2 runs the children, while the
                // invert flag makes the same tile skip them. The tile is read only here and is not
                // checked again while the children run.
                m_canDoAction = IsInvert ? m_conditionType != checkType : m_conditionType == checkType;
                m_runOnceFlag = true; // 比较条件只执行一次。
            }
            return CodeActionStatus.Running;
        }

        if (m_firstSetLastAction)
        {
            parameters.m_lastAction = this;
            m_firstSetLastAction = false;
        }

        //如果条件不符合则认为已经完成动作。跳过一切动作。
        if (!m_canDoAction)
        {
            Reset();
            return CodeActionStatus.Succeed;
        }

        if (m_actionIdx < m_kidActions.Count)
        {
            CodeActionStatus code = m_kidActions[m_actionIdx].DoAction(parameters);
            if (code == CodeActionStatus.Succeed)
            {
                m_actionIdx++;
            }
            else if (code == CodeActionStatus.ActionFailed)
            {
                Reset();
                return code;
            }
            return CodeActionStatus.Running;
        }
        Reset();
        return CodeActionStatus.Succeed;
    }
}
