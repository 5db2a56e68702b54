/*
 * Represents one game character by tying its data to a set of per-character managers. Most
 * managers are created lazily on first access: some take the Character itself, others copy
 * CharacterGameId, m_animParams or m_fsmData at that moment. Update drives animation, data,
 * movement and state in that order each tick. The public methods forward skill, damage, targeting
 * and movement requests to the matching manager. Resurrection settings are read from the current
 * buffs: any buff can allow it, and the largest time and HP percentage win.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Character
{
    /// <summary>
    /// Target, attack, be-damage, animation, state and transform managers copy this id when they
    /// are first created. It must therefore be set before any of them is touched, or they keep the
    /// old value.
    /// </summary>
    public int CharacterGameId
    {
        get;
        set;
    }

    /// <summary>
    /// Kept so that resurrection can rebuild the data manager from the same starting data and the
    /// same MonoBehaviour.
    /// </summary>
    private CharacterDataBase m_initCharacterDataBase;
    private CharacterMono m_initCharacterMono;
    private CharacterAnimationParams m_animParams;

    private CharacterDataManager m_dataManager;
    private CharacterTargetManager m_targetManager;
    private CharacterSkillManager m_skillManager;
    private CharacterBuffManager m_buffManager;
    private CharacterActionAttackManager m_actionAttackManager;
    private CharacterAttackManager m_atkMgr;
    private CharacterBeDamageMgr m_beDamageMgr;
    private CharacterAnimationManager m_animationManager;
    private CharacterStateManager m_stateManager;
    private FSMData m_fsmData;
    private CharacterMoveManager m_moveManager;
    private CharacterTransformManager m_transformManager;

    public CharacterMono m_characterMono;

    public CharacterDataManager DataManager
    {
        get
        {
            return m_dataManager;
        }

        set
        {
            m_dataManager = value;
        }
    }

    public CharacterTargetManager TargetManager
    {
        get
        {
            // The manager is created on first read; the setter can replace it, and assigning null
            // makes the next read build a new one.
            if (m_targetManager == null)
            {
                m_targetManager = new CharacterTargetManager(CharacterGameId);
            }

            return m_targetManager;
        }

        set
        {
            m_targetManager = value;
        }
    }

    public CharacterSkillManager SkillManager
    {
        get
        {
            if (m_skillManager == null)
            {
                m_skillManager = new CharacterSkillManager(this);
            }
            return m_skillManager;
        }

        set
        {
            m_skillManager = value;
        }
    }

    public CharacterBuffManager BuffManager
    {
        get
        {
            if (m_buffManager == null)
            {
                m_buffManager = new CharacterBuffManager(this);
            }
            return m_buffManager;
        }

        set
        {
            m_buffManager = value;
        }
    }

    public CharacterActionAttackManager ActionAttackManager
    {
        get
        {
            if (m_actionAttackManager == null)
            {
                m_actionAttackManager = new CharacterActionAttackManager(this);
            }
            return m_actionAttackManager;
        }

        set
        {
            m_actionAttackManager = value;
        }
    }

    public CharacterAttackManager AtkMgr
    {
        get
        {
            if (m_atkMgr == null)
            {
                m_atkMgr = new CharacterAttackManager(CharacterGameId);
            }
            return m_atkMgr;
        }

        set
        {
            m_atkMgr = value;
        }
    }

    public CharacterBeDamageMgr BeDamageMgr
    {
        get
        {
            if (m_beDamageMgr == null)
            {
                m_beDamageMgr = new CharacterBeDamageMgr(CharacterGameId);
            }
            return m_beDamageMgr;
        }

        set
        {
            m_beDamageMgr = value;
        }
    }

    public CharacterAnimationManager AnimationManager
    {
        get
        {
            if (m_animationManager == null)
            {
                // Animation parameters are captured here, so only the value passed to the
                // constructor is ever used.
                m_animationManager = new CharacterAnimationManager(CharacterGameId,m_animParams);
            }
            return m_animationManager;
        }

        set
        {
            m_animationManager = value;
        }
    }

    public CharacterStateManager StateManager
    {
        get
        {
            if (m_stateManager == null)
            {
                // The state manager receives m_fsmData as it stands on first access, and that
                // value may be null when the caller passed none.
                m_stateManager = new CharacterStateManager(CharacterGameId, m_fsmData);
            }
            return m_stateManager;
        }

        set
        {
            m_stateManager = value;
        }
    }

    public CharacterMoveManager MoveManager
    {
        get
        {
             if (m_moveManager == null)
            {
                m_moveManager = new CharacterMoveManager(this);
            }
            return m_moveManager;
        }
        set
        {
            m_moveManager = value;
        }
    }

    /// <summary>
    /// This property has no setter, so the transform manager can only be the lazily created one.
    /// </summary>
    public CharacterTransformManager TransformManager
    {
        get
        {
            if (m_transformManager == null)
            {
                m_transformManager = new CharacterTransformManager(CharacterGameId);
            }
            return m_transformManager;
        }
    }

    public float HpMax
    {
        get
        {
            return DataManager.HpMaxTotal;
        }
    }

    public float AttackTotal
    {
        get
        {
            return DataManager.AttackTotal;
        }
    }

    public float DefenceTotal
    {
        get
        {
            return DataManager.DefenceTotal;
        }
    }

    public float LuckTotal
    {
        get
        {
            return DataManager.LuckTotal;
        }
    }
    
    public float AttackSpeedTotal
    {
        get
        {
            return DataManager.AttackSpeedTotal;
        }
    }

    public string m_tag
    {
        get
        {
            return DataManager.DataBase.m_tag;
        }
    }

    public float HpCur
    {
        get
        {
            return DataManager.HpCur;
        }
    }

    public bool IsDeath
    {
        get
        {
            return DataManager.IsDeath;
        }
    }

    /// <summary>
    /// True as soon as any one buff allows resurrection; false with no buffs.
    /// </summary>
    public bool m_canResurrecte
    {
        get
        {
            foreach (var item in BuffManager.BuffList)
            {
                if (item.m_canResurrecte)
                {
                    return item.m_canResurrecte;
                }
            }

            return false;
        }
    }

    public float m_resurrecteTime
    {
        get
        {
            // Uses the longest resurrection time among all buffs, or 0 when there are no buffs or
            // all are non-positive.
            float max = 0;
            foreach (var item in BuffManager.BuffList)
            {
                if (max < item.m_resurrecteTime)
                {
                    max = item.m_resurrecteTime;
                }
            }

            return max;
        }
    }

    public float m_resurrecteHpPercentValue
    {
        get
        {
            float max = 0;
            foreach (var item in BuffManager.BuffList)
            {
                if (max < item.m_resurrecteHpPercentValue)
                {
                    max = item.m_resurrecteHpPercentValue;
                }
            }

            // Buff values are percentages and are turned into a fraction; for example, buffs
            // holding 30 and 50 give 50 / 100 = 0.5.
            return max/100f;
        }
    }

    /// <summary>
    /// SetInfo links the MonoBehaviour back to this character before Construction builds the data
    /// manager.
    /// </summary>
    public Character (CharacterDataBase characterDataBase,CharacterMono characterMono,FSMData fsmData,CharacterAnimationParams animParams)
    {
        m_initCharacterDataBase = characterDataBase;
        m_initCharacterMono = characterMono;
        m_initCharacterMono.SetInfo(this);
        m_animParams = animParams;
        
        Construction(m_initCharacterDataBase,m_initCharacterMono, fsmData);
    }

    /// <summary>
    /// Builds a new CharacterDataManager, which also runs during resurrection. Lazily created
    /// managers are not rebuilt here and keep their state.
    /// </summary>
    private void Construction(CharacterDataBase characterDataBase, CharacterMono characterMono, FSMData fsmData)
    {
        DataManager = new CharacterDataManager(characterDataBase, this);
        m_characterMono = characterMono;
        m_characterMono.SetInfo(this);
        m_fsmData = fsmData;
    }
    
    /// <summary>
    /// The state update runs last so that it sees this tick's animation, data and movement changes
    /// and the current target id.
    /// </summary>
    public void Update(float deltaTime)
    {
        AnimationManager.Update();
        DataManager.Update();
        MoveManager.Update(deltaTime);
        StateManager.Update(GetTargetId(), deltaTime);
    }

    //外部接口  请将需要的接口添加到这里
    public void AddSkill(Skill skill)
    {
        SkillManager.AddSkill( skill);
    }

    public void AddSkill(List<Skill> skillList)
    {
        SkillManager.AddSkill(skillList);
    }

    public void AddSkill(List<SkillData> skillDataList)
    {
        SkillManager.AddSkill(skillDataList);
    }

    /// <summary>
    /// The skill starts on the current target, with the forward vector scaled by 10 as its initial
    /// position and the normalised forward vector as its direction.
    /// </summary>
    public void StartSkill(string skillId)
    {
        int targetId = GetTargetId();
        Vector3 initPosotion = TransformManager.TransformForward*10;
        Vector3 initDirection = TransformManager.TransformForward.normalized;
        SkillManager.StartSkill( skillId, targetId,initPosotion,initDirection);
    }

    public void StartSkillRandom()
    {
        List<Skill> sl = SkillManager.m_skillList;
        // Does nothing when the skill list is null or empty.
        if(sl != null && sl.Count>0)
        {
            List<string> skillIds = new List<string>();
            foreach (var i in SkillManager.m_skillList)
            {
                skillIds.Add(i.m_skillId);
            }

            // Unity's integer Range excludes the upper bound, so index is in 0..Count-1 and each
            // skill is equally likely.
            int index = UnityEngine.Random.Range(0, skillIds.Count);
            string skillStr = skillIds[index];
            StartSkill(skillStr);
        }
    }

    public float BeDamage(DamagePackage damagePackage)
    {
        return BeDamageMgr.BeDamage(damagePackage);
    }

    public void Resurrection()
    {
        ResurrectionTargetData();
    }

    /// <summary>
    /// HP is set after the data manager is rebuilt; otherwise the fresh manager would overwrite it.
    /// With no resurrection buffs, the percentage is 0 and HP becomes 0.
    /// </summary>
    private void ResurrectionTargetData()
    {
        Construction(m_initCharacterDataBase, m_initCharacterMono, m_fsmData);
        DataManager.HpCur = m_resurrecteHpPercentValue * DataManager.HpMaxTotal; ;
        // Buff resurrection hooks fire last, once data and HP are already restored.
        ActionAttackManager.Resurrection();
    }

    /// <summary>
    /// Both the target manager and the buff manager are given the same target.
    /// </summary>
    public void SetTarget(int targetId)
    {
        TargetManager.SetTarget(targetId);
        BuffManager.SetTarget(targetId);
    }

    private int GetTargetId()
    {
        //这一方法也应由TargetManager实现
        return TargetManager.GetCurTargetId();
    }

    public void SetDestination(Vector3 position)
    {
        MoveManager.SetDestination(position);
    }

    public void StopMove()
    {
        MoveManager.StopMove();
    }
}
