/*
 * Resolves the character ids a buff acts on, according to the target-source setting in the buff's
 * data. The constructor stores the creator id and the buff, and SetTarget stores ids handed on
 * from an earlier buff. TargetIdArr runs GetTargets again on every read, and TargetId returns the
 * first element of that result or -1. A new search always starts from the id held in CreaterId,
 * which the constructor sets.
 */
using UnityEngine;

public class BuffTargetManager
{
    int m_creater;
    public Buff m_buff;
    public int m_createrId;
    public int[] m_targetFromCharacter;
    public int CreaterId { get => m_creater; set => m_creater = value; }

    /// <summary>
    /// BuffTarget 管理器构造函数
    /// </summary>
    /// <param name="creater"></param>
    /// <param name="buff"></param>
    public BuffTargetManager(int creater, Buff buff)
    {
        CreaterId = creater;
        m_buff = buff;
    }

    /// <summary>
    /// 设置目标
    /// </summary>
    /// <param name="createrId"></param>
    /// <param name="targetList"></param>
    public void SetTarget(int createrId,params int[] targetList)
    {
        m_createrId = createrId;
        m_targetFromCharacter = targetList;
    }

    public int TargetId
    {
        get
        {
            return GetTargetId();
        }
    }

    public int[] TargetIdArr
    {
        get
        {
            return GetTargets(m_buff, m_createrId);
        }
    }

    private int GetTargetId()
    {
        int target = -1;

        // Each use of TargetIdArr runs GetTargets again, so this line can run it up to three
        // times. For NewSelectTarget every one of those calls is a fresh search.
        if (TargetIdArr != null && TargetIdArr.Length > 0)
        {
            target = TargetIdArr[0];
        }

        return target;
    }

    private int[] GetTargets(Buff buff, int createrId)
    {
        int[] targets = null;
        // CreaterItSelf and unlisted values leave targets null, so TargetId gives -1. FromPrevBuff
        // returns the array given to SetTarget, which is null if SetTarget was never called.
        switch (buff.m_buffData.m_enumBuffTargetFrom)
        {
            case EnumBuffTargetFrom.CreaterItSelf:
                break;
            case EnumBuffTargetFrom.FromPrevBuff:
                targets = m_targetFromCharacter;
                break;
            case EnumBuffTargetFrom.NewSelectTarget:

                TargetParams target = new TargetParams(
                    buff.m_buffData.m_enumSelectTargetCondition01,
                    buff.m_buffData.m_enumSelectTargetCondition02,
                    buff.m_buffData.m_enumSelectTargetCondition03,
                    buff.m_buffData.m_enumSelectTargetCondition04,
                    buff.m_buffData.m_enumSelectTargetWithProfession,
                    buff.m_buffData.m_enumSelectTargetCondition06
                    );


                // The six condition fields from the buff data make up the filter. Radius, angle
                // and target count then limit the search around the creator.
                targets = TargetHelper.GetTarget(CreaterId, target, buff.m_buffData.m_buffRadiusRange, buff.m_buffData.m_buffAngle, buff.m_buffData.m_buffTargetCount);
                break;
            default:
                break;
        }

        return targets;
    }
}
