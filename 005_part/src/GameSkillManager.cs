/*
 * Singleton that holds every active Skill, SkillCreation and FarAttack, plus a root object created
 * on first use for spawned skill objects. Update ticks the creations and far attacks once per
 * frame. The Skill list counts toward the loop length but its skills are not updated here. Add
 * appends without checking for duplicates, and Remove does nothing for an item that is not in the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSkillManager : Singleton<GameSkillManager>
{

    GameObject m_skillGameObjectMgr;
    /// <summary>
    /// 冲程技能游戏物体管理器
    /// </summary>
    public GameObject SkillGameObjectMgr
    {
        get
        {
            // Unity's null check is also true for a destroyed object, so a destroyed root is
            // recreated at the origin on the next access.
            if (m_skillGameObjectMgr == null)
            {
                m_skillGameObjectMgr = new GameObject("SkillGameObjectMgr");
                m_skillGameObjectMgr.transform.position = Vector3.zero;
            }
            return m_skillGameObjectMgr;
        }
    }

    /// <summary>
    /// 所有技能
    /// </summary>
    public List<Skill> m_allSkill = new List<Skill>();

    /// <summary>
    /// 所有技能创建
    /// </summary>
    public List<SkillCreation> m_allSkillCreation = new List<SkillCreation>();

    /// <summary>
    /// 所有远程技能创建
    /// </summary>
    public List<FarAttack> m_allFarAttackCreation = new List<FarAttack>();


    /// <summary>
    /// 帧更新
    /// </summary>
    /// <param name="deltaTime"></param>
    public void Update(float deltaTime)
    {
        // The loop runs to the longest of the three lists, so one pass covers both updated lists.
        // Example: counts 5, 2 and 3 give 5 passes, updating creations for i 0–1 and far attacks
        // for i 0–2.
        int[] lenArr = new int[] { m_allSkill.Count, m_allSkillCreation.Count, m_allFarAttackCreation.Count };
        int maxLen = 0;
        for (int i = 0; i < lenArr.Length; i++)
        {
            if (lenArr[i] > maxLen)
            {
                maxLen = lenArr[i];
            }
        }

        for (int i = 0; i < maxLen; i++)
        {
            // Count is checked again at each step, so a list that shrinks during the loop is never
            // indexed past its end.
            if (i < m_allSkillCreation.Count)
            {
                m_allSkillCreation[i].Update(deltaTime);
            }

            if (i < m_allFarAttackCreation.Count)
            {
                // FarAttack.Update takes no delta time, unlike SkillCreation.
                m_allFarAttackCreation[i].Update();
            }
        }

    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="t"></param>
    public void Add(Skill t)
    {
        // Adding the same skill twice puts it in the list twice.
        m_allSkill.Add(t);
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="t"></param>
    public void Add(SkillCreation t)
    {
        m_allSkillCreation.Add(t);
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="t"></param>
    public void Add(FarAttack t)
    {
        m_allFarAttackCreation.Add(t);
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="t"></param>
    public void Remove(Skill t)
    {
        // List.Remove takes out only the first occurrence of an item added more than once.
        if (m_allSkill.Contains(t))
        {
            m_allSkill.Remove(t);
        }
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="t"></param>
    public void Remove(SkillCreation t)
    {
        if (m_allSkillCreation.Contains(t))
        {
            m_allSkillCreation.Remove(t);
        }
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="t"></param>
    public void Remove(FarAttack t)
    {
        if (m_allFarAttackCreation.Contains(t))
        {
            m_allFarAttackCreation.Remove(t);
        }
    }
}
