/*
 * Builds buffs from data loaded by id and places them either on characters' buff lists or at their
 * positions. CreateBuff first builds one buff only to read its data and choose the characters it
 * acts on. It then builds a fresh buff for each of those characters through CreateBuffNone, so
 * every placed buff has its own instance and its own loaded data. Characters that can no longer be
 * found are skipped.
 */
using UnityEngine;
public class BuffFactory
{
    // 创建Buff
    public static void CreateBuff(string buffId, int createrId, params int[] targetArr)
    {
        if (Helper.IsStringNull(buffId))
        {
            return;
        }
        if (Helper.IsArrayNull(targetArr))
        {
            return;
        }

        Buff buff = CreateBuffNone(buffId,createrId);
        StartBuff(buff, createrId, targetArr);
    }

    // Buff->产生方式
    private static void StartBuff(Buff buff, int createrId, int[] targetArr)
    {
        int[] actTargetIdArr = null;
        // Ser acts on the creator alone and Target on the given targets. None, or any other value,
        // leaves the array null, and both placement methods then return without creating anything.
        switch (buff.m_buffData.m_enumBuffCreaterType)
        {
            case EnumBuffActType.None:
                break;
            case EnumBuffActType.Ser:
                actTargetIdArr = new int[] { createrId };
                break;
            case EnumBuffActType.Target:
                actTargetIdArr = targetArr;
                break;
            default:
                break;
        }
        switch (buff.m_buffData.m_enumCreateBuffTransform)
        {
            case EnumCreateBuffTransform.None:
                break;
            case EnumCreateBuffTransform.AddToTargetList:
                CreateBuffActOnTargetList(buff.m_buffData.m_buffId, createrId, actTargetIdArr);
                break;
            case EnumCreateBuffTransform.CreateGameObject:
                CreateBuffInPosition(buff.m_buffData.m_buffId, createrId, actTargetIdArr);
                break;
            default:
                break;
        }
    }

    // Buff->产生方式->添加个对象
    private static void CreateBuffActOnTargetList(string buffId, int createrId, int[] targetIdArr)
    {
        if (Helper.IsArrayNull(targetIdArr))
        {
            return;
        }

        foreach (int target in targetIdArr)
        {
            Character targetCharacter = TargetHelper.GetCharacter(target);
            if (targetCharacter == null)
            {
                continue;
            }

            Buff buff = CreateBuffNone(buffId,createrId);
            // Each buff acts only on the character that carries it.
            buff.SetTarget(target, new int[] { target });

            buff.EffectTf = targetCharacter.TransformManager.Transform;

            // The buff manager starts new buffs itself. If it already holds a buff with the same
            // id, it ignores this one and resets the existing buff instead.
            targetCharacter.BuffManager.AddBuff(buff);
        }
    }
    // Buff->产生方式->在地图上
    private static void CreateBuffInPosition(string buffId, int creater, int[] targetArr)
    {
        if (Helper.IsArrayNull(targetArr))
        {
            return;
        }

        foreach (int target in targetArr)
        {
            Character targetCharacter = TargetHelper.GetCharacter(target);
            if (targetCharacter == null)
            {
                continue;
            }

            Buff buff = CreateBuffNone(buffId,creater);
            buff.SetTarget(target, new int[] { target });

            buff.m_position = targetCharacter.TransformManager.Position;

            // Placed buffs are started here directly because they join no buff list.
            buff.StartBuff();
        }
    }
    private static Buff CreateBuffNone(string buffId, int createrId)
    {
        BuffData buffData = DataLoaderCommon.Load<BuffData>("Skills/BuffData/", buffId);
        Buff buff = new BuffNone(buffData);
        buff.SetCreater(createrId);
        return buff;
    }
}
