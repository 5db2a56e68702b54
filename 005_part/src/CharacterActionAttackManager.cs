/*
 * Turns a character's combat events into calls on its buffs. Each method walks the owner's current
 * BuffList and combines the chosen hook of every buff into one delegate. It then invokes that
 * delegate once, if any buff supplied a hook. Null hooks add nothing to the combination, and hooks
 * run in buff list order.
 */
using System.Collections.Generic;

public class CharacterActionAttackManager
{
    public Character m_owner;

    public CharacterActionAttackManager(Character owner)
    {
        m_owner = owner;
    }

    public void AttackStart(int character)
    {
        List<Buff> bl = m_owner.BuffManager.BuffList;
        System.Action onAttackStart = null;
        // The delegate is built over the whole list before any hook runs, so hooks that change
        // BuffList do not disturb this iteration.
        for (int i = 0; i < bl.Count; i++)
        {
            onAttackStart += bl[i].m_onAttackStart;
        }
        if (onAttackStart != null)
        {
            onAttackStart();
            onAttackStart = null;
        }
    }

    /// <summary>
    /// Both hook kinds are gathered in one pass; all plain end hooks run before any hook that takes
    /// the damage value.
    /// </summary>
    public void AttackEnd(float damageValue)
    {
        System.Action onAttackEnd = null;
        System.Action<float> onAttackEndWithValue = null;
        foreach (var item in m_owner.BuffManager.BuffList)
        {
            onAttackEnd += item.m_onAttackEnd;
            onAttackEndWithValue += item.m_onAttackEndWithValue; ;
        }
        if (onAttackEnd != null)
        {
            onAttackEnd();
            onAttackEnd = null;
        }
        if (onAttackEndWithValue != null)
        {
            onAttackEndWithValue(damageValue);
            onAttackEndWithValue = null;
        }
    }

    public void Death()
    {
        List<Buff> bl = m_owner.BuffManager.BuffList;
        System.Action onDeath = null;
        for (int i = 0; i < bl.Count; i++)
        {
            onDeath += bl[i].m_onDeath;
        }
        if (onDeath != null)
        {
            onDeath();
            onDeath = null;
        }
    }

    /// <summary>
    /// Collects each buff's m_onResurrection hook; Character calls this after its data has been
    /// rebuilt.
    /// </summary>
    public void Resurrection()
    {
        List<Buff> bl = m_owner.BuffManager.BuffList;
        System.Action onDeath = null;
        for (int i = 0; i < bl.Count; i++)
        {
            onDeath += bl[i].m_onResurrection;
        }
        if (onDeath != null)
        {
            onDeath();
            onDeath = null;
        }
    }
}
