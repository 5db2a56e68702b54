/*
 * Repeats its child actions m_forTime times, waiting a short delay at the start of each round and
 * then advancing one child per call.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForAction : ComplexAction
{
    private int m_forTime;
    private int m_forIdx = 0;

    /// <summary>
    /// 初始化当前方块的数据。
    /// </summary>
    public void Init(int forTime, List<CodeAction> kidActions)
    {
        m_kidActions = kidActions;
        m_forTime = forTime;
        m_actionIdx = 0;
        m_forIdx = 0;
    }

    public override CodeActionStatus DoAction(ActionParameters parameters)
    {
        // Example with forTime 2 and three children: each round waits the delay, runs the children
        // in order, then needs one more call to move to the next round. After round two, the next
        // call returns Succeed. A forTime of 0 returns Succeed on the first call.
        if (m_forIdx < m_forTime)
        {
            if (!CanRunAction())
            {
                if (!m_runOnceFlag)
                {
                    m_runOnceFlag = true;
                    parameters.m_currentAction = this;
                    PlayRestAnimation(parameters);
                }
                return CodeActionStatus.Running;
            }

            if (m_firstSetLastAction)
            {
                parameters.m_lastAction = this;
                m_firstSetLastAction = false;
            }

            if (m_actionIdx < m_kidActions.Count)
            {
                CodeActionStatus status = m_kidActions[m_actionIdx].DoAction(parameters);
                if (status == CodeActionStatus.Succeed)
                {
                    m_actionIdx++;
                }
                else if (status == CodeActionStatus.ActionFailed)
                {
                    // A failing child ends the whole loop and resets the round count as well.
                    Reset();
                    return CodeActionStatus.ActionFailed;
                }
            }
            else
            {
                m_actionIdx = 0;
                m_forIdx++;
                // Calls ComplexAction.Reset rather than this class's override, so the round count
                // survives while the timer, child index and last-action flag start over.
                base.Reset();
            }
            return CodeActionStatus.Running;
        }

        Reset();
        return CodeActionStatus.Succeed;
    }

    protected override void Reset()
    {
        base.Reset();
        m_forIdx = 0;
    }
}
