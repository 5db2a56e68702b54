/// <summary>
/// CharacterData基类，角色数据
/// </summary>
public class CharacterDataBase
{
    /// <summary> 角色半径 </summary>
    public float m_characterUnitRadius;

    /// <summary>  角色标签  </summary>
    public string m_tag;

    /// <summary>
    /// 角色职业
    /// </summary>
    public EnumCharacterProfession m_enumCharacterProfession;

    /// <summary> 普通攻击方式 </summary>
    public EnumNormalAttackType m_enumNormalAttackType;

    /// <summary> 远程攻击特效 </summary>
    public string m_farAttackEffectResName;

    /// <summary> 攻击前摇时间 </summary> 
    public float m_attackTimePrepare;

    /// <summary> 最大生命值 </summary>
    private float _hpMax;
    public float HpMax
    {
        get { return _hpMax; }
        set { _hpMax = value; }
    }
    /// <summary> 攻击力 </summary>
    private float _attack;
    public float Attack
    {
        get { return _attack; }
        set { _attack = value; }
    }
    /// <summary> 防御力 </summary>
    private float _defence;
    public float Defence
    {
        get { return _defence; }
        set { _defence = value; }
    }
    /// <summary> 幸运值 </summary>
    private float _luck;
    public float Luck
    {
        get { return _luck; }
        set { _luck = value; }
    }
    /// <summary> 护盾 </summary>
    private float _shield;
    public float Shield
    {
        get { return _shield; }
        set { _shield = value; }
    }
    /// <summary> 攻击速度（次/秒） </summary>
    private float _attackSpeed;
    public float AttackSpeed
    {
        get { return _attackSpeed; }
        set { _attackSpeed = value; }
    }

    /// <summary> 基础移动速度（成长为0时的移动速度） </summary>
    private float _speedBase;
    public float SpeedBase
    {
        get { return _speedBase; }
        set { _speedBase = value; }
    }
    /// <summary> 死亡时获得的灵魂量 </summary>
    private int _cost;
    public int Cost
    {
        get { return _cost; }
        set { _cost = value; }
    }
    /// <summary> 攻击范围 </summary>
    private float _attackRange;
    public float AttackRange
    {
        get { return _attackRange; }
        set { _attackRange = value; }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="HpMax"> 最大生命值 </param>
    /// <param name="attack"> 攻击力  </param>
    /// <param name="denfence"> 防御力 </param>
    /// <param name="luck"> 幸运值 </param>
    /// <param name="shield"> 护盾 </param>
    /// <param name="attackSpeed"> 攻击速度（次/秒）  </param>
    /// <param name="speedBase"> 移动速度  </param>
    /// <param name="cost"> 死亡时获得灵魂值  </param>
    public CharacterDataBase(float characterUnit, string characterTag, EnumCharacterProfession profession, float attackTimePrepare,
                            float HpMax, float attack, float denfence, float luck, float shield, float attackSpeed, float speedBase = 10, int cost = 1) 
    {
        // Plain fields go first; the profession switch below reads m_enumCharacterProfession, so
        // it must be set before the switch runs.
        m_characterUnitRadius = characterUnit;
        m_tag = characterTag;
        m_enumCharacterProfession = profession;
        m_attackTimePrepare = attackTimePrepare;
        this.HpMax = HpMax;
        this.Attack = attack;
        this.Defence = denfence;
        this.Luck = luck;
        this.Shield = shield;
        this.AttackSpeed = attackSpeed;
        this.SpeedBase = speedBase;
        this.Cost = cost;

        // 根据职业设定数值
        switch (m_enumCharacterProfession)
        {
            // Prince leaves attack range at 0 and the normal attack type at its enum default,
            // since no value is set here.
            case EnumCharacterProfession.Prince:
                break;
            case EnumCharacterProfession.Soldier:
                _attackRange = 1.0f;
                m_enumNormalAttackType = EnumNormalAttackType.Close;
                break;
            // Arrow and CavalryFar get the Far normal attack and share one
            // effect resource name; only the range differs (10, 5).
            case EnumCharacterProfession.Arrow:
                _attackRange = 10f;
                m_enumNormalAttackType = EnumNormalAttackType.Far;
                m_farAttackEffectResName = "ability_poison_01";
                break;
            case EnumCharacterProfession.CavalryFar:
                _attackRange = 5f;
                m_enumNormalAttackType = EnumNormalAttackType.Far;
                m_farAttackEffectResName = "ability_poison_01";
                break;
            // CavalryClose is a close-combat unit with the same 1 unit range as Soldier.
            case EnumCharacterProfession.CavalryClose:
                _attackRange = 1.0f;
                m_enumNormalAttackType = EnumNormalAttackType.Close;
                m_farAttackEffectResName = "ability_poison_01";
                break;
            // Any other profession keeps range 0 and no far-attack effect name.
            default:
                break;
        }
    }
}
