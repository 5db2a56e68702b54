/*
 * Base for condition blocks. Init stores a condition type, the child actions and an invert flag,
 * and subclasses compute m_canDoAction from them before running the children.
 */
using System.Collections.Generic;

public abstract class ConditionAction : ComplexAction
{
    /// <summary>
    /// 当前方块看到的条件是什么，如果条件加一个非运算。
    /// </summary>
    protected int m_conditionType;

    private bool m_isInvert;
    public bool IsInvert
    {
        get
        {
            return m_isInvert;
        }
    }
    /// <summary>
    /// 当前方块是否可以进行操作。
    /// </summary>
    protected bool m_canDoAction = false;
    public bool CanDoAction
    {
        get
        {
            return m_canDoAction;
        }
    }

    /// <summary>
    /// 初始化当前方块的数据。
    /// </summary>
    public virtual void Init(int conditionType, List<CodeAction> kidActions, bool isInvert)
    {
        m_conditionType = conditionType;
        m_kidActions = kidActions;
        m_isInvert = isInvert;
    }
}
