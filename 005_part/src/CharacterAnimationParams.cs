/// <summary>
/// Holds the six clip names used for idle, run, attack, skill, hit and death, along with two
/// presets that differ only in the hit clip.
/// </summary>
public class CharacterAnimationParams
{
    // 待机
    public string m_idle;
    // 跑
    public string m_run;
    // 普攻
    public string m_attack;
    // 技能
    public string m_skill;
    // 受击
    public string m_beDamage;
    // 死亡
    public string m_death;

    public CharacterAnimationParams(string idle, string run, string attack,string skill, string beDamage, string death)
    {
        m_idle = idle;
        m_run = run;
        m_attack = attack;
        m_skill = skill;
        m_beDamage = beDamage;
        m_death = death;
    }

    public static CharacterAnimationParams ExampleBird()
    {
        // Arguments follow the constructor order: idle, run, attack, skill, hit, death.
        return new CharacterAnimationParams("Root_NormalRest", "Root_SlowRun", "Root_AttackNormal01", "Root_AttackNormal02", "Root_BeatenFront_High01", "Root_Touch2Lie");
    }

    public static CharacterAnimationParams ExamplePig()
    {
        return new CharacterAnimationParams("Root_NormalRest", "Root_SlowRun", "Root_AttackNormal01", "Root_AttackNormal02", "Root_BeatenBack_High01_B", "Root_Touch2Lie");
    }
}
