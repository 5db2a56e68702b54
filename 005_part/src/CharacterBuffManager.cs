/*
 * Holds a character's active buffs, at most one per buff id. Adding or removing a buff starts or
 * ends it and notifies the optional listeners. It then re-applies every remaining buff and resets
 * the owner's current HP data, so the stats reflect the whole list after each change.
 */
using System.Collections.Generic;

public class CharacterBuffManager
{
    private List<Buff> m_buffList = new List<Buff>();
    public List<Buff> BuffList
    {
        get
        {
            return m_buffList;
        }
    }

    public Character m_owner;

    public System.Action<Buff> m_addBuffAction;
    public System.Action<Buff> m_removeBuffAction;

    public CharacterBuffManager(Character owner)
    {
        m_owner = owner;
    }

    public void AddBuff(Buff buffBase)
    {
        // Buffs are matched by id only. A second buff with the same id is dropped and the one
        // already held is reset instead, without calling the add listener.
        Buff temp = BuffList.Find((buffTemp) => buffBase.m_buffData.m_buffId == buffTemp.m_buffData.m_buffId);
        if (temp == null)
        {
            BuffList.Add(buffBase);
            buffBase.StartBuff();

            if (m_addBuffAction != null)
            {
                m_addBuffAction(buffBase);
            }
        }
        else
        {
            buffBase = null;

            UpdateBuff(temp);
        }

        RefreshBuffList();
    }

    public void RemoveBuff(Buff buffBase)
    {
        // Ended before removal, while it is still in the list.
        buffBase.End();

        BuffList.Remove(buffBase);

        if (m_removeBuffAction != null)
        {
            m_removeBuffAction(buffBase);
        }

        RefreshBuffList();
    }

    public void RemoveBuff(string buffId)
    {
        Buff tempBuff = GetBuff(buffId);
        if (tempBuff != null)
        {
            RemoveBuff(tempBuff);
        }
    }

    public void RemoveAllBuff()
    {
        // Walks backwards because each RemoveBuff call shrinks the list.
        for (int i = BuffList.Count - 1; i >= 0; i--)
        {
            RemoveBuff(BuffList[i]);
        }
    }

    public void SetTarget(int character)
    {
        for (int i = 0; i < BuffList.Count; i++)
        {
            // The holder stays this character (Buff.OnEnd removes the buff from its list); all buffs are pointed at the
            // single given character.
            BuffList[i].SetTarget(m_owner.CharacterGameId, new int[] { character });
        }
    }

    public Buff GetBuff(string buffId)
    {
        Buff buffInList = BuffList.Find((buffTemp) => buffTemp.m_buffData.m_buffId == buffId);
        return buffInList;
    }

    public void UpdateBuff(Buff buffBase)
    {
        buffBase.Reset();
    }

    public void RefreshBuffList()
    {
        foreach (var item in BuffList)
        {
            item.OnApply();
        }

        m_owner.DataManager.ResetDataCurHp();
    }

}
