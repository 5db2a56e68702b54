/*
 * Spawns a buff's visual effect from its resource name at the effect transform or the buff's
 * stored position. Depending on the buff's placement setting, the effect is parented to that
 * transform or to the shared skill effect root, and its particles are scaled by the configured
 * size.
 */
using UnityEngine;

public class BuffEffectManager
{
    public Buff m_buff;

    private Transform GameEffectMgr
    {
        get { return Singleton<GameSkillManager>.Instance.SkillGameObjectMgr.transform; }
    }

    public BuffEffectManager(Buff buff)
    {
        m_buff = buff;
        // Adds the effects folder path for this resource name as soon as the buff is built, ahead
        // of any CreateEffect call.
        GameResourcesManager.AddPath("Skills/Model/Effects/", buff.m_buffData.m_effectResName);
    }

    public void CreateEffect(string m_effectResName, Transform tf, float delayDeleteEffect)
    {
        if(Helper.IsStringNull(m_effectResName))
        {
            Debugger.Log("buff effect resources'name is null!");
            return;
        }
        // With no transform the buff's m_position is used; 效果节点 then reuses it as the local offset
        // under the effect root.
        Vector3 initPos = tf == null ? m_buff.m_position : tf.position;        
        GameObject en = GameResourcesManager.CreateGameObject(m_effectResName, delayDeleteEffect, initPos);
        en.transform.localScale = Vector3.one;
        // 不跟随角色 keeps the world position with no parent, while 在目标身上 snaps to the given
        // transform's origin.
        switch (m_buff.m_buffData.m_enumCreateBuffTransform)
        {
            case EnumCreateBuffTransform.不跟随角色:
                break;
            case EnumCreateBuffTransform.在目标身上:
                en.transform.SetParent(tf);
                en.transform.localPosition = Vector3.zero;
                break;
            case EnumCreateBuffTransform.效果节点:
                en.transform.SetParent(GameEffectMgr);
                en.transform.localPosition = m_buff.m_position;
                break;
        }
        BuffEffect buffEffect = en.AddComponent<BuffEffect>();
        buffEffect.ScaleParticleSystem(m_buff.m_buffData.m_effectSize);
    }
}
