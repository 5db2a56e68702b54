/*
 * Sets up a buff test scene of archers. Several "Player01" archers stand at the m_tf1 points, and
 * one "Player02" archer stands at m_tf2. Each is bound to its CharacterDemo panel, and m_isUseFSM
 * decides whether the characters get default FSM data or null.
 */
using System;
using System.Collections.Generic;
using Vector3 = UnityEngine.Vector3;
using UnityEngine;
using Random = UnityEngine.Random;

public class BuffDemoSceneTest : MonoBehaviour
{
    public List<CharacterDemo> m_c1Demo;
    public List<Transform> m_tf1;
    
    public CharacterDemo m_c2Demo;
    public Transform m_tf2;
    
    public GameObject m_perfab;

    public DaldanexSlider m_bloodSlider;

    public bool m_isUseFSM;

    public DaldanexButton m_resetBtn;
    
    void Start()
    {
        GameResourcesManager.AddPath("Skills/Model/meshes/pets/birds/", "p_bird_3_first");
        GameResourcesManager.AddPath("Skills/Model/meshes/pets/pigs/", "p_pig_1_first");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_ice");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_holy_target1");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_blotonce");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_holy_target2");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_poison_01");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_CleanOut");
     
        CreateCharacter();
    }

    private void CreateCharacter()
    {
        Character ch = null;
        List<Skill> skills = null;

        FSMData fsm = null;
        CharacterAnimationParams anim = null;
        
        // m_c1Demo is indexed in step with m_tf1, so it needs at least as many entries as there
        // are spawn points.
        for (int i = 0; i < m_tf1.Count; i++)
        {
            fsm = FSMFactory.CreateDefaultData();
            anim = CharacterAnimationParams.ExampleBird();
            // With m_isUseFSM off, null is passed in place of FSM data, and the character's state
            // manager is built from that null.
            if(m_isUseFSM)
            {
                ch = Singleton<GameCharacterManager>.Instance.CreateCharacterArcher("Player01", m_tf1[i].position,fsm, anim, "p_bird_3_first");
            }
            else
            {
                ch = Singleton<GameCharacterManager>.Instance.CreateCharacterArcher("Player01", m_tf1[i].position,null, anim, "p_bird_3_first");
            }
            
            skills = SkillFactory.LoadAllSkill();
            ch.AddSkill(skills);
            
            m_c1Demo[i].SetInfo(ch,m_bloodSlider);
        }

        // The Player02 archer reuses the anim object from the last loop pass, so it shares
        // animation parameters with the final Player01 archer.
        fsm = FSMFactory.CreateDefaultData();
        if(m_isUseFSM){
        ch = Singleton<GameCharacterManager>.Instance.CreateCharacterArcher("Player02", m_tf2.position,FSMFactory.CreateDefaultData(), anim, "p_bird_3_first");
        }
        else
        {
            ch = Singleton<GameCharacterManager>.Instance.CreateCharacterArcher("Player02", m_tf2.position,null, anim, "p_bird_3_first");
        }
        skills = SkillFactory.LoadAllSkill();
        ch.AddSkill(skills);
        
        // SetInfo makes the panel's own copy of the blood slider, so both sides can share the one
        // template.
        m_c2Demo.SetInfo(ch,m_bloodSlider);
    }
}
