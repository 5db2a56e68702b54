/*
 * Routes a damage package to its target. Receive forwards to Transmit, which looks up the id
 * through TargetHelper and calls BeDamage. An unknown id drops the package silently, so its end
 * callbacks never run. AllCharacterId builds a new list of all registered ids on every read.
 */
using System.Collections.Generic;
using System.Linq;

public class GameAttackMgr : Singleton<GameAttackMgr>
{
    public List<int> AllCharacterId
    {
        get
        {
            return Singleton<GameCharacterManager>.Instance.GetAllId().ToList();
        }
    }
    
    /// <summary>
    /// 发送到伤害接口
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="pack"></param>
    public void Receive(int targetId, DamagePackage pack)
    {
        Transmit(targetId, pack);
    }

    /// <summary>
    /// 进入
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="pack"></param>
    public void Transmit(int targetId, DamagePackage pack)
    {
        Character character = TargetHelper.GetCharacter(targetId);
        if (character == null)
        {
            return;
        }

        character.BeDamage(pack);
    }
}
