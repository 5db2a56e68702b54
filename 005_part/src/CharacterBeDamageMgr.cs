/*
 * Applies an incoming damage package to its owner. It shows the optional hit effect, scales the
 * attack value, lets the owner's data adjust the result for shields, subtracts it from current HP
 * and records the final amount on the package.
 */
using UnityEngine;

public class CharacterBeDamageMgr
{
    public int m_ownerId;
    public Character m_owenr;

    public CharacterBeDamageMgr(int ownerId)
    {
        m_ownerId = ownerId;
        m_owenr = TargetHelper.GetCharacter(m_ownerId);
    }

    public float BeDamage(DamagePackage damagePackage)
    {
        if (!Helper.IsStringNull(damagePackage.m_beDamageEffect))
        {
            GameObject obj = GameResourcesManager.CreateGameObject(damagePackage.m_beDamageEffect, 2f, m_owenr.TransformManager.Transform.position);
        }

        DamagePackage damagePackageTemp = damagePackage;
        damagePackageTemp.SetTarget(m_ownerId);

        // An attack value of 100 at magnification 0.5 gives 50 before shields are applied.
        float damageValue = damagePackageTemp.m_attackValue * damagePackageTemp.m_attackValueMagnification;
        // Shield handling, including ignore and clear flags, happens in GetBeDamageValue.
        damageValue = m_owenr.DataManager.GetBeDamageValue(damageValue, damagePackageTemp.m_damageShieldPackage);

        m_owenr.DataManager.HpCur -= damageValue;

        damagePackageTemp.SetFinialDamage(damageValue);

        return damageValue;
    }
}
