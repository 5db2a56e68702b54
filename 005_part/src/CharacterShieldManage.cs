using UnityEngine;

/// <summary>
/// 角色护盾管理类
/// </summary>
public class CharacterShieldManage
{
    /// <summary>
    /// 护盾基础值
    /// </summary>
    public float m_shieldBase;

    /// <summary>
    /// 当前护盾
    /// </summary>
    private float m_shieldCur;
    public float ShieldCur
    {
        get { return m_shieldCur; }
        set { m_shieldCur = value; }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="shieldBase"> 护盾基础值 </param>
    public CharacterShieldManage(float shieldBase = 0)
    {
        // The base value is kept apart from the current value so the starting amount is still
        // known after damage.
        m_shieldBase = shieldBase;
        m_shieldCur = shieldBase;
    }

    /// <summary>
    /// 受到伤害处理，扣除护盾
    /// </summary>
    public float BeDamage(float damageValue)
    {
        // If damage is greater than the shield, the shield breaks and the excess is returned;
        // otherwise the shield takes all of it and 0 is returned.
        float ydValue = damageValue - m_shieldCur;
        if (ydValue > 0) //护盾被击碎
        {
            m_shieldCur = 0;
            return Mathf.Abs(ydValue);
        }
        else //护盾扛住伤害
        {
            // When damage equals the shield exactly, this branch runs and leaves the shield at 0.
            m_shieldCur -= damageValue;
            return 0;
        }
    }

    /// <summary>
    /// 清除护盾
    /// </summary>
    public void ClearShield()
    {
        ShieldCur = 0;
    }
}
