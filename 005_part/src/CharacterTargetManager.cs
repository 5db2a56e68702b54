/*
 * Tracks one character's current target by game id and answers range, death and loss questions
 * about it. The constructor looks up the owner by id only once, so the owner must already be
 * registered; InitData then reads the owner's unit radius. FindTarget returns the nearest living
 * hostile within m_range and m_angle but does not store it, so callers pass its result to
 * SetTarget. The range, death and loss checks look up the target id again on every call.
 */
using UnityEngine;

public class CharacterTargetManager
{
    int m_ownerId;          //自己的CharacterId
    Character m_owner;      //自己

    public float m_unitRadius;//人物单位半径
    public float m_range = 1000; //寻路半径（视野）
    public float m_angle = 360;//寻路角度（视野）
    int m_curTarget;    //当前目标Id

    public int CurTarget
    {
        get
        {
            Character character = TargetHelper.GetCharacter(m_curTarget);   //检测

            return m_curTarget;
        }
        set
        {
            m_curTarget = value;
        }
    }

    public CharacterTargetManager(int ownerId)
    {
        this.m_ownerId = ownerId;
        this.m_owner = TargetHelper.GetCharacter(this.m_ownerId);

        InitData();
    }

    void InitData()
    {
        this.m_unitRadius = this.m_owner.DataManager.DataBase.m_characterUnitRadius;
    }

    public void SetTarget(int target)
    {
        CurTarget = target;
    }

    public int GetCurTargetId()
    {
        return CurTarget;
    }

    /// <summary>
    /// 寻找目标
    /// </summary>
    /// <returns></returns>
    public int FindTarget()
    {
        TargetParams par = new TargetParams
            (
            EnumSelectTargetCondition01.Hostile,      //是否敌对
            EnumSelectTargetCondition02.Characther,   //选取buff/角色/player
            EnumSelectTargetCondition03.Nearest,      //最近/最远
            EnumSelectTargetCondition04.Alive,        //死亡/活着
            EnumCharacterProfession.None,             //职业（没有作用）
            EnumSelectTargetCondition06.Enemy         //自己/队友/敌人
            );
        // The search asks for at most one id; when nothing matches, the method returns -1.
        int[] characterIdArr = TargetHelper.GetTarget(this.m_ownerId, par,this.m_range,this.m_angle,1);
        if (characterIdArr!=null && characterIdArr.Length>0)
        {
            return characterIdArr[0];
        }
        return -1;
    }

    /// <summary>
    /// 判断目标是否在攻击范围内
    /// </summary>
    /// <returns></returns>
    public bool JubgeTargetWithinTheRangeOfAttack()
    {
        if (m_owner == null)
        {
            return false;
        }
        Character target = TargetHelper.GetCharacter(this.CurTarget);
        if (target == null)
        {
            return false;
        }

        Vector3 targetPos = target.TransformManager.Position;
        Vector3 ownerPos = m_owner.TransformManager.Position;
        float dis = Vector3.Distance(targetPos, ownerPos);
        // Reach is AttackRange measured in units of the owner's radius, plus the target's radius.
        // Example: AttackRange 3, owner radius 1.5 and target radius 0.7 give 4.5 + 0.7 = 5.2. A
        // distance of 5 is in range, but exactly 5.2 is not, because the test is strict.
        float ownerHalfDis = m_owner.DataManager.DataBase.AttackRange * m_owner.DataManager.DataBase.m_characterUnitRadius;
        float half = ownerHalfDis + target.DataManager.DataBase.m_characterUnitRadius;
        return dis < half;
    }

    /// <summary>
    /// 判断目标是否死亡
    /// </summary>
    /// <returns></returns>
    public bool IsTargetDeath()
    {
        // A target that is no longer registered counts as dead, so callers handle removal and
        // death the same way.
        Character target = TargetHelper.GetCharacter(CurTarget);
        if (target == null)
        {
            return true;
        }

        return target.IsDeath;//是否死
    }

    /// <summary>
    /// 丢失目标
    /// </summary>
    /// <returns></returns>
    public bool LostTarget()
    {
        // This only checks that the target is still registered; a dead character that is still
        // registered is not lost.
        Character target = TargetHelper.GetCharacter(CurTarget);
        if (target == null)
        {
            return true;
        }
        return false;
    }
}
