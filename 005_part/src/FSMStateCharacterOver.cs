/*
 * Terminal state. On entry it records the current position as the death position, removes the
 * character from the game manager, clears its buffs and destroys its GameObject. The default data
 * gives it no conditions, so it never leaves.
 */
using UnityEngine;

/// <summary>
/// 角色结束状态
/// 武将、小兵死亡的时候，过了一段时间开始执行
/// </summary>
public class FSMStateCharacterOver : FSMStateBase
{
    public FSMStateCharacterOver(Character owner, FSMStateData stateData) : base(owner, stateData)
    {
    }

    public override void Enter()
    {
        base.Enter();

        // The position is taken first, because it reads the transform that is destroyed below.
        m_owner.TransformManager.SetDeathPosition(m_owner.TransformManager.Position);
        Singleton<GameCharacterManager>.Instance.RemoveCharacter(m_owner);
        m_owner.BuffManager.RemoveAllBuff();

        if (m_owner.m_characterMono != null)
        {
            GameResourcesManager.DestroyGameObject(m_owner.m_characterMono.gameObject);
        }
    }
}
