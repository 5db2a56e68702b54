/*
 * Holds one character's skills and tracks which skill is running. Every AddSkill overload ends in
 * the single-skill version, which skips duplicate m_skillId values and prepares each new skill
 * with the owner's game id. StartSkill makes the found skill current and passes EndSkill as its
 * completion callback, and EndSkill clears CurSkill.
 */
using System.Collections.Generic;

public class CharacterSkillManager
{
    public Skill m_curSkill;

    public Skill CurSkill
    {
        get { return m_curSkill; }
        set { m_curSkill = value; }
    }

    Character m_owner;
    public Character Owner { get => m_owner; set => m_owner = value; }

    public List<Skill> m_skillList = new List<Skill>();

    public CharacterSkillManager(Character owner)
    {
        Owner = owner;
    }
    
    public void SetSkillList(List<Skill> skillList)
    {
        // Swaps in the list reference as given; unlike AddSkill, this does not prepare the skills
        // or check them for duplicates.
        m_skillList = skillList;
    }

    public void SetSkill(int index, Skill skill)
    {
        // An index at or past Count is ignored, while a negative index makes the List indexer
        // throw ArgumentOutOfRangeException.
        if (index < m_skillList.Count)
        {
            m_skillList[index] = skill;
        }
    }

    public void AddSkill(Skill skill)
    {
        // Example: if two skills share the id "A", the second one is neither added nor prepared.
        Skill skillTemp = m_skillList.Find(temp => temp.m_skillId.Equals(skill.m_skillId));
        if (skillTemp == null)
        {
            m_skillList.Add(skill);
            int characterGameId = TargetHelper.GetCharacterId(Owner);
            skill.PrepareSKill(characterGameId);
        }
    }

    public void AddSkill(List<Skill> skillList)
    {
        foreach (var item in skillList)
        {
            AddSkill(item);
        }
    }

    public void AddSkill(List<SkillData> skillDataList)
    {
        foreach (var item in skillDataList)
        {
            Skill skill = new Skill(item);
            AddSkill(skill);
        }
    }

    public bool StartSkill(string skillId, int targetId, UnityEngine.Vector3 pos, UnityEngine.Vector3 dir)
    {
        if (!CheckSkill(skillId))
        {
            return false;
        }

        // This repeats the search CheckSkill just made; when ids repeat, the first match in list
        // order wins.
        CurSkill = m_skillList.Find(skillTemp => skillTemp.m_skillId.Equals(skillId));
        CurSkill.StartSkill(EndSkill, targetId, pos, dir);

        return true;
    }

    private bool CheckSkill(string skillId)
    {
        Skill skill = m_skillList.Find(skillTemp => skillTemp.m_skillId.Equals(skillId));
        if (skill != null)
        {
            return true;
        }

        // For an unknown id the method logs an error and returns false, and CurSkill is left
        // unchanged.
        Debugger.LogError("不存在技能:{0}", skillId);
        return false;
    }

    private void EndSkill()
    {
        CurSkill = null;
    }
}
