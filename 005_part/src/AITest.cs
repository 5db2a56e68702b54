/*
 * Builds two opposing grids of demo characters at startup and gives each one a status panel. Start
 * registers the model and effect assets first, then calls CreateMutilCharacter once for "Player01"
 * and once for "Player02". For each grid slot, CreateMutilCharacter works out a world position and
 * picks the UI grid from the tag. It then creates a character whose profession comes from
 * m_playerPreRow, gives it every skill, and adds a CharacterItem under that grid, bound to the
 * character and to a copy of m_bloodSlider.
 */
using System.Collections.Generic;
using UnityEngine;

public class AITest : MonoBehaviour
{
    public int m_player01row = 10;
    public int m_player01cow = 3;
    /// <summary>
    /// Indexed by column: entry i sets the profession of every character in column i. Columns past
    /// the end of the list fall back to a Warrior.
    /// </summary>
    public List<EnumCharacterProfession> m_playerPreRow = new List<EnumCharacterProfession>();
    
    public int m_player02row = 10;
    public int m_player02cow = 3;
    
    public UIGrid m_player01Grid;
    public UIGrid m_player02Grid;
    
    public CharacterItem m_chItemPrefab;
    
    public DaldanexSlider m_bloodSlider;

    void Start()
    {
        // These paths are registered before any character exists; the asset names match the model
        // names the Create calls below pass in.
        GameResourcesManager.AddPath("Skills/Model/meshes/pets/birds/", "p_bird_3_first");
        GameResourcesManager.AddPath("Skills/Model/meshes/pets/pigs/", "p_pig_1_first");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_ice");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_holy_target1");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_blotonce");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_holy_target2");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_poison_01");
        GameResourcesManager.AddPath("Skills/Model/Effects/", "ability_CleanOut");
     
        // 创建
        CreateMutilCharacter( m_player01row, m_player01cow,"Player01");
        CreateMutilCharacter( m_player02row, m_player02cow,"Player02");
    }

    private void CreateMutilCharacter(int row,int cow, string tag)
    {
        // Columns are the outer loop and rows the inner one, so row × cow characters are made per
        // side, 10 × 3 = 30 with the defaults.
        for (int col = 0; col < cow; col++)
        {
            for (int ro = 0; ro < row; ro++)
            {
                // 位置
                Vector3 chPos = Vector3.zero;
                UIGrid parent = null;
                // Any tag other than the two below leaves chPos at zero and parent null.
                switch (tag)
                {
                    case "Player01":
                        // Player01 fills x from 0 and z from -100 in steps of 30; for example ro =
                        // 4, col = 2 gives (120, 0, -40).
                        chPos = new Vector3(ro*30,0,col*30+-100);
                        parent = m_player01Grid;
                        break;
                    case "Player02":
                        // Player02 counts down from the far corner, mirroring Player01. With 10 ×
                        // 3, ro = 0, col = 0 gives (300, 0, 190) and ro = 9, col = 2 gives (30, 0,
                        // 130), so this side spans z 130..190 against Player01's -100..-40.
                        chPos = new Vector3((row-ro)*30,0,(cow-col)*30+100);
                        parent = m_player02Grid;
                        break;    
                }

                // 创建
                FSMData fsm = FSMFactory.CreateDefaultData();
                Character ch = null;
                if (col < m_playerPreRow.Count)
                {
                    switch (m_playerPreRow[col])
                    {
                        // A None profession, or one this demo does not build, creates no character, so this slot is skipped.
                        case EnumCharacterProfession.None:
                        default:
                            continue;
                        case EnumCharacterProfession.Warrior:
                            ch = Singleton<GameCharacterManager>.Instance.CreateCharacterWarrior(tag, chPos, fsm, CharacterAnimationParams.ExamplePig(), "p_pig_1_first");
                            break;
                        case EnumCharacterProfession.Archer:
                            ch = Singleton<GameCharacterManager>.Instance.CreateCharacterArcher(tag, chPos, fsm, CharacterAnimationParams.ExampleBird(), "p_bird_3_first");
                            break;
                        case EnumCharacterProfession.Caster:
                            ch = Singleton<GameCharacterManager>.Instance.CreateCharacterCaster(tag, chPos, fsm, CharacterAnimationParams.ExampleBird(), "p_bird_3_first");
                            break;
                        case EnumCharacterProfession.Assister:
                            ch = Singleton<GameCharacterManager>.Instance.CreateCharacterAssister(tag, chPos, fsm, CharacterAnimationParams.ExampleBird(), "p_bird_3_first");
                            break;
                    }
                }
                else
                {
                    ch = Singleton<GameCharacterManager>.Instance.CreateCharacterWarrior(tag, chPos, fsm, CharacterAnimationParams.ExamplePig(), "p_pig_1_first");
                }
                // Every character receives the full skill set loaded by SkillFactory.
                var skills = SkillFactory.LoadAllSkill();
                ch.AddSkill(skills);
                
                // 展示
                CharacterItem item = NGUITools.AddChild(parent.gameObject, m_chItemPrefab.gameObject).GetComponent<CharacterItem>();
                item.gameObject.SetActive(true);
                item.SetInfo(ch.m_characterMono, m_bloodSlider);

                // The grid is re-laid out after each added item, so the panel order follows
                // creation order.
                parent.repositionNow = true;
                parent.Reposition();
            }  
        }
    }
}
