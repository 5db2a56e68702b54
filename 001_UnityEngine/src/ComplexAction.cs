/*
 * Base for actions that run child actions one at a time, tracking the child index and a
 * once-per-run flag for recording the last action.
 */
using System.Collections.Generic;

public abstract class ComplexAction : CodeAction
{
    /// <summary>
    /// 子动作列表。
    /// </summary>
    protected List<CodeAction> m_kidActions;

    protected bool m_firstSetLastAction = true;

    protected int m_actionIdx = 0;
    protected override void Reset()
    {
        base.Reset();
        m_runOnceFlag = false;
        m_firstSetLastAction = true;
        m_actionIdx = 0;
    }
}
