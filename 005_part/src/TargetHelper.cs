/*
 * Selects skill targets as arrays of character game ids. It takes characters from the
 * GameCharacterManager singleton as GameCharacterIdMap entries and runs them through the filters
 * chosen in a TargetParams. GetTarget is the core: GetTargetMinDistance takes its first result
 * with a count of 1, and GetTargetWithoutRange returns the characters it did not pick. Range
 * filtering writes each kept map's m_distanceToSelf, so that field is state shared between calls.
 * Several filters hand back the list they were given and the count step trims lists in place, but
 * condition 01 always builds a fresh list, so the manager's own lists are never trimmed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Filters run in a fixed order: side, self rule, alive state, range/angle and count, lowest HP,
/// profession (and the alive state once more, which then changes nothing). Moving a step changes
/// the result, because the count cut in step 03 happens before the HP and profession filters.
/// </summary>
public static class TargetHelper
{
    /// <summary> 默认搜寻的范围 </summary>
    public const int range = 10000;
    /// <summary> 默认搜寻的角度范围 </summary>
    public const int angle = 360;

    #region 主要方法

    #region Condition方法

    /// <summary>
    /// 获取筛选目标
    /// </summary>
    /// <param name="selfCharacterId"> 发动技能的角色id </param>
    /// <param name="targetParams"> 筛选条件 </param>
    /// <param name="range"> 有范围的技能 </param>
    /// <param name="angle"> 有技能范围的技能 </param>
    /// <param name="count"> 影响目标数量 </param>
    public static int[] GetTarget(int selfCharacterId, TargetParams targetParams,
                                float range, float angle, int count)
    {
        // 不包括自己的其他全部角色
        List<GameCharacterIdMap> otherCharacterWithoutSelfList = GetAllCharacterIdMapWithoutSelf(selfCharacterId);
        // 所有角色
        List<GameCharacterIdMap> allCharacterList = GetAllCharacter();
        // 自己map
        GameCharacterIdMap mapSelf = GetCharacterIdMap(selfCharacterId);
        // 根据筛选条件筛选 筛选条件01
        Vector3 selfPosition;
        // Without a map for the caster there is no position or facing to measure from, so the
        // whole query yields null.
        if (mapSelf != null)
        {
            selfPosition = mapSelf.Character.TransformManager.Position;
        }
        else
        {
            return null;
        }
        // Condition 06 is also applied before step 03, so with NoDie the count cut picks only
        // living units instead of spending its slots on dead ones that would be dropped later.
        List<GameCharacterIdMap> selectList01 =
            SelectTargetWithCondition01(targetParams.m_condition01, otherCharacterWithoutSelfList, allCharacterList, mapSelf);

        // 筛选条件02
        List<GameCharacterIdMap> selectList02 =
            SelectTargetWithCondition02(targetParams.m_condition02, selectList01, selfCharacterId);
        // 筛选条件03, on the units of the alive state asked for (条件06)
        List<GameCharacterIdMap> selectList03 =
            SelectTargetWithCondition03(targetParams.m_condition03, SelectTargetWithCondition06(targetParams.m_condition06, selectList02), range, angle, count, selfPosition, mapSelf.Character.TransformManager.TransformForward);

        // 筛选条件04
        List<GameCharacterIdMap> selectList04 =
            SelectTargetWithCondition04(targetParams.m_condition04, selectList03);

        // 筛选条件05
        List<GameCharacterIdMap> selectList05 =
            SelectTargetWithProfession(targetParams.m_condition05, selectList04);

        // 筛选条件06
        List<GameCharacterIdMap> selectList06 =
            SelectTargetWithCondition06(targetParams.m_condition06, selectList05);

        // 转换id
        int[] selectIds = null;
        // An empty selection gives null rather than an empty array, and callers test for null; ids
        // keep the order the filters left, which is nearest first after a range sort.
        if (selectList06.Count >= 1)
        {
            selectIds = new int[selectList06.Count];
            for (int i = 0; i < selectIds.Length; i++)
            {
                selectIds[i] = selectList06[i].CharacterGameId;
            }
            return selectIds;
        }
        else
            return null;
    }

    /// <summary>
    /// 获取离发动者距离最近的目标
    /// </summary>
    /// <param name="targetParams"> 筛选条件 </param>
    public static int GetTargetMinDistance(int selfCharacterId, TargetParams targetParams)
    {
        // This uses the default range of 10000 and a full 360 degree cone; the single id is the
        // nearest only when condition 03 sorts by range, and otherwise it is the first in the
        // manager's order.
        int[] selectIds = GetTarget(selfCharacterId, targetParams, range, angle, 1);
        if (selectIds != null && selectIds.Length > 0)
        {
            return selectIds[0];
        }
        else
        {
            // -1 signals that no target was found.
            return -1;
        }
    }

    /// <summary>
    /// 获取不在筛选结果内的目标
    /// </summary>
    /// <param name="targetParams"> 筛选条件 </param>
    /// <param name="count"> 目标数量 </param>
    public static int[] GetTargetWithoutRange(int selfCharacterId, TargetParams targetParams,
                                float range, float angle, int count)
    {
        int[] allIds = GetAllId();
        // A count of 0 disables the cut in step 03, so every match is excluded, not just the first
        // few.
        int[] targetIds = GetTarget(selfCharacterId, targetParams, range, angle, 0);
        List<int> withoutList = new List<int>();
        List<int> targetList = targetIds != null ? targetIds.ToList() : new List<int>();
        foreach (int id in allIds)
        {
            int result = targetList.Find(temp => temp == id);
            if (result == 0)
            {
                withoutList.Add(id);
            }
        }
        // For example, ids {1,2,3,4} with matches {2,4} and a count of 3 give {1,3,0}, and a count
        // of 1 gives {1}.
        return SelectTargetWithCount(withoutList.ToArray(), count);
    }

    /// <summary>
    /// 获取目标筛选条件
    /// </summary>
    public static List<string> GetTargetTags(int selfCharacterId, EnumSelectTargetCondition01 condition01)
    {
        Character selfCharacter = GetCharacter(selfCharacterId);

        string selfTag = selfCharacter.m_tag;

        List<string> tags = new List<string>();
        switch (condition01)
        {
            // SelectSelf adds no tags, so the list comes back empty for it.
            case EnumSelectTargetCondition01.SelectSelf:
                break;
            case EnumSelectTargetCondition01.SelectAll:
                tags.AddRange(Singleton<GameCharacterManager>.Instance.GetTagList());
                break;
            case EnumSelectTargetCondition01.FriendOnly:
                tags.Add(selfTag);
                break;
            // Every known tag except the caster's counts, so with several sides all of the others
            // are returned.
            case EnumSelectTargetCondition01.EnemyOnly:
                List<string> allTags = Singleton<GameCharacterManager>.Instance.GetTagList();
                foreach (string tag in allTags)
                {
                    if (!tag.Equals(selfTag))
                    {
                        tags.Add(tag);
                    }
                }
                break;
            default:
                break;
        }
        return tags;
    }

    public static bool CheckTagExist(List<string> tagList, string tag)
    {
        if (Helper.IsListNull(tagList))
            return false;

        // List.Find returns null when no element matches, and the result is then checked with
        // Helper.IsStringNull.
        string result = tagList.Find(temp => temp.Equals(tag));
        if (!Helper.IsStringNull(result))
        {
            return true;
        }
        else
            return false;
    }
    #endregion

    #region Character接口（内部）
    /// <summary>
    /// 获取角色数据
    /// </summary>
    public static List<Character> GetCharacterList(int[] idArr)
    {
        return Singleton<GameCharacterManager>.Instance.IdToCharacter(idArr);
    }
    /// <summary>
    /// 根据角色的gameID 获取角色
    /// </summary>
    public static Character GetCharacter(int id)
    {
        return Singleton<GameCharacterManager>.Instance.GetCharacter(id);
    }

    /// <summary>
    /// 根据角色获取角色的gameID
    /// </summary>
    public static int GetCharacterId(Character character)
    {
        return Singleton<GameCharacterManager>.Instance.GetCharacterId(character);
    }

    /// <summary>
    /// 根据角色数组获取ID数组
    /// </summary>
    public static int[] GetCharacterId(List<Character> characterList)
    {
        int[] idArr = new int[characterList.Count];
        for (int i = 0; i < idArr.Length; i++)
        {
            // Each id is read directly from the character's CharacterGameId rather than asked of
            // the manager, and the input order is kept.
            idArr[i] = characterList[i].CharacterGameId;
        }
        return idArr;
    }
    #endregion

    #endregion

    #region GameCharacterManager接口（内部）

    /// <summary>
    /// 获取所有角色id
    /// </summary>
    private static List<GameCharacterIdMap> GetAllCharacter()
    {
        return Singleton<GameCharacterManager>.Instance.GetAllCharacterIdMap();
    }

    /// <summary>
    /// 获取除了自己外的其他人
    /// </summary>
    private static List<GameCharacterIdMap> GetAllCharacterIdMapWithoutSelf(int characterId)
    {
        return Singleton<GameCharacterManager>.Instance.GetAllCharacterIdMapWithoutSelf(characterId);
    }

    /// <summary>
    /// 获取所有gameID
    /// </summary>
    private static int[] GetAllId()
    {
        return Singleton<GameCharacterManager>.Instance.GetAllId();
    }

    /// <summary>
    /// 获取角色id-char数据
    /// </summary>
    private static GameCharacterIdMap GetCharacterIdMap(int characterId)
    {
        return Singleton<GameCharacterManager>.Instance.GetCharacterIdMap(characterId);
    }
    #endregion

    #region 筛选条件方法（内部）

    /// <summary>
    /// 按照条件01筛选
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithCondition01(EnumSelectTargetCondition01 condition,
                                List<GameCharacterIdMap> allCharacterWithoutSelf, List<GameCharacterIdMap> allCharacter,
                                GameCharacterIdMap selfMap)
    {
        List<GameCharacterIdMap> selectList = new List<GameCharacterIdMap>();
        // Any value not listed yields an empty list, which leaves every later step empty as well.
        switch (condition)
        {
            case EnumSelectTargetCondition01.SelectSelf:
                // The caster is added even if it is dead or out of range; later steps may still
                // drop it.
                selectList.Add(selfMap);
                break;
            case EnumSelectTargetCondition01.SelectAll:
                selectList.AddRange(allCharacter);
                break;
            case EnumSelectTargetCondition01.FriendOnly:
                // 只包括与自己阵营相同
                string friendTag = selfMap.Character.m_tag;
                // FriendOnly walks the full list, so the caster stays in unless condition 02 is
                // NoSelf.
                foreach (GameCharacterIdMap map in allCharacter)
                {
                    GameCharacterIdMap temp = (GameCharacterIdMap)map;
                    string tag = temp.Character.m_tag;
                    if (tag.Equals(friendTag))
                    {
                        selectList.Add(temp);
                    }
                }
                break;
            case EnumSelectTargetCondition01.EnemyOnly:
                // 与自己阵营不同
                string enemyTag = selfMap.Character.m_tag;
                foreach (GameCharacterIdMap map in allCharacterWithoutSelf)
                {
                    GameCharacterIdMap temp = (GameCharacterIdMap)map;
                    string tag = temp.Character.m_tag;
                    // Any tag that differs from the caster's counts as an enemy, so characters
                    // from several other sides are all kept.
                    if (!tag.Equals(enemyTag))
                    {
                        selectList.Add(temp);
                    }
                }
                break;
            default:
                break;
        }
        return selectList;
    }

    /// <summary>
    /// 按照条件02筛选
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithCondition02(EnumSelectTargetCondition02 condition,
                                            List<GameCharacterIdMap> selectList, int selfId)
    {
        List<GameCharacterIdMap> selectList02 = new List<GameCharacterIdMap>();
        switch (condition)
        {
            // AttackAll and MustHaveSelf pass the list through unchanged and share the same instance.
            case EnumSelectTargetCondition02.AttackAll:
                selectList02 = selectList;
                break;
            case EnumSelectTargetCondition02.MustHaveSelf:
                selectList02 = selectList;
                break;
            case EnumSelectTargetCondition02.NoSelf:
                // 排除自己
                foreach (GameCharacterIdMap map in selectList)
                {
                    // This compares game ids, so SelectSelf followed by NoSelf leaves an empty
                    // list.
                    if (!map.CharacterGameId.Equals(selfId))
                    {
                        selectList02.Add(map);
                    }
                }
                break;
            default:
                break;
        }
        return selectList02;
    }

    /// <summary>
    /// 按照条件03筛选
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithCondition03(EnumSelectTargetCondition03 condition,
                                        List<GameCharacterIdMap> selectList, float range, float angle, int count, Vector3 selfPosition, Vector3 selfForward)
    {
        // Both stay null for an unlisted condition value, and the count step then returns null.
        List<GameCharacterIdMap> returnSelectList = null;
        List<GameCharacterIdMap> prepareSelectList = null;
        switch (condition)
        {
            case EnumSelectTargetCondition03.Normal:
                // Normal keeps the input order and applies neither the range nor the angle test.
                returnSelectList = selectList;
                break;
            case EnumSelectTargetCondition03.RangeSort:
                // 范围内的目标
                returnSelectList = SelectTargetWithRange(selectList, range, selfPosition);
                break;
            case EnumSelectTargetCondition03.AngleSort:
                // AngleSort filters by the cone only and keeps the input order.
                returnSelectList = SelectTargetWithAngle(selectList, angle, selfPosition, selfForward);
                break;
            case EnumSelectTargetCondition03.RangeAngleSort:
                prepareSelectList = SelectTargetWithRange(selectList, range, selfPosition);
                // The range test runs first, so the targets that pass the cone test remain in
                // nearest-first order.
                returnSelectList = SelectTargetWithAngle(prepareSelectList, angle, selfPosition, selfForward);
                break;
            default:
                break;
        }
        // Trims the chosen list in place to its first count entries; a count of 0 or less keeps
        // all of them.
        returnSelectList = SelectTargetWithCount(returnSelectList, count);
        return returnSelectList;
    }

    /// <summary>
    ///范围内的目标按照距离排序
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithRange(List<GameCharacterIdMap> selectList,
                                                                    float range, Vector3 selfPosition)
    {
        List<GameCharacterIdMap> rangeOnlyList = new List<GameCharacterIdMap>();
        foreach (GameCharacterIdMap map in selectList)
        {
            float distance = Vector3.Distance(selfPosition, map.Character.TransformManager.Position);
            // The test is strictly less than range: a target exactly 5 away is dropped when range
            // is 5.
            if (distance < range)
            {
                // The distance is written onto the shared map object, so it holds the distance
                // from the most recent range query that kept this map.
                map.m_distanceToSelf = distance;
                rangeOnlyList.Add(map);
            }
        }

        // 按照distance排序
        for (int j = 0; j < rangeOnlyList.Count; j++)
        {
            // Each slot is compared with every later one, and the nearer entry is swapped in,
            // giving ascending distance: 7, 3, 5 becomes 3, 7, 5 after slot 0 and 3, 5, 7 after
            // slot 1.
            for (int k = j + 1; k < rangeOnlyList.Count; k++)
            {
                if (rangeOnlyList[j].m_distanceToSelf > rangeOnlyList[k].m_distanceToSelf)
                {
                    GameCharacterIdMap temp = rangeOnlyList[j];
                    rangeOnlyList[j] = rangeOnlyList[k];
                    rangeOnlyList[k] = temp;
                }
            }
        }
        return rangeOnlyList;
    }

    /// <summary>
    ///角度范围内的目标
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithAngle(List<GameCharacterIdMap> selectList,
                                                                    float angle, Vector3 selfPosition, Vector3 selfForward)
    {
        List<GameCharacterIdMap> angleOnlyList = new List<GameCharacterIdMap>();
        foreach (GameCharacterIdMap map in selectList)
        {
            Vector3 dir = map.Character.TransformManager.Position - selfPosition;
            // The angle is measured from the caster's forward direction, and the cone reaches half
            // the angle to each side. With the default 360, Vector3.Angle never exceeds 180, so
            // every target passes.
            float dirAngle = Vector3.Angle(selfForward, dir);
            // With an angle of 90, a target 40 degrees off the forward direction passes and one at
            // 50 degrees is dropped.
            if (dirAngle <= angle / 2)
            {
                angleOnlyList.Add(map);
            }
        }
        return angleOnlyList;
    }

    /// <summary>
    ///取数量
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithCount(List<GameCharacterIdMap> selectList, int count)
    {
        // A count of 0 or below means no limit, and a null or empty list is returned as given.
        if (count > 0)
        {
            if (selectList != null && selectList.Count > 0)
            {
                if (count < selectList.Count)
                {
                    // The first count entries are kept: 5 entries with a count of 2 lose indices 2
                    // to 4.
                    selectList.RemoveRange(count, selectList.Count - count);
                }
            }
        }
        return selectList;
    }

    /// <summary>
    ///取数量
    /// </summary>
    private static int[] SelectTargetWithCount(int[] idArr, int count)
    {
        // The result always has exactly count elements, and a negative count throws when the array
        // is created.
        int[] returnArr = new int[count];
        if (count > 0)
        {
            if (idArr != null && idArr.Length > 0)
            {
                if (count < idArr.Length)
                {
                    // Copying starts at index 0, so the earliest ids are the ones kept.
                    Array.ConstrainedCopy(idArr, 0, returnArr, 0, count);
                }
                else
                {
                    Array.ConstrainedCopy(idArr, 0, returnArr, 0, idArr.Length);
                }
            }
        }
        //变成小于cound时，返回缺了的和{0,0,0}
        return returnArr;
    }

    /// <summary>
    /// 按照条件04筛选
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithCondition04(EnumSelectTargetCondition04 condition, List<GameCharacterIdMap> selectList)
    {
        List<GameCharacterIdMap> selectList04 = new List<GameCharacterIdMap>();
        // Any value not listed yields an empty list.
        switch (condition)
        {
            case EnumSelectTargetCondition04.AllFit:
                selectList04 = selectList;
                break;
            case EnumSelectTargetCondition04.HpMinSort:  //按照hp最低排序
                // Starting at float.MaxValue means the first target always sets the minimum.
                float hpMinValue = float.MaxValue;
                GameCharacterIdMap minValueMap = null;
                foreach (GameCharacterIdMap gameChar in selectList)
                {
                    // Using <= makes the last of any tied lowest-HP targets win. Dead units at 0
                    // HP can win unless condition 06 filters them, which it does before this step.
                    if (gameChar.Character.HpCur <= hpMinValue) //不需要控制hp为0的角色  满血的角色储存下来了
                    {
                        hpMinValue = gameChar.Character.HpCur;
                        minValueMap = gameChar;
                    }
                }
                // This is null only when the incoming list is empty; otherwise exactly one target
                // is kept, so HpMinSort turns any selection into a single target.
                if (minValueMap != null)
                {
                    selectList04.Add(minValueMap);
                }
                break;
            default:
                break;
        }
        return selectList04;
    }

    /// <summary>
    /// 按照条件05筛选
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithProfession(EnumCharacterProfession condition, List<GameCharacterIdMap> selectList)
    {
        // Default disables the profession filter and returns the same list instance.
        if (condition == EnumCharacterProfession.Default)
        {
            return selectList;
        }

        List<GameCharacterIdMap> selectList05 = new List<GameCharacterIdMap>();
        foreach (GameCharacterIdMap gameChar in selectList)
        {
            // The profession is read from the character's CharacterDataBase, where the constructor
            // set it.
            if (gameChar.Character.DataManager.DataBase.m_enumCharacterProfession == condition)
            {
                selectList05.Add(gameChar);
            }
        }
        return selectList05;
    }

    /// <summary>
    /// 按照条件06筛选
    /// </summary>
    private static List<GameCharacterIdMap> SelectTargetWithCondition06(EnumSelectTargetCondition06 condition, List<GameCharacterIdMap> selectList)
    {
        // Default disables the alive-state filter and returns the same list instance.
        if (condition == EnumSelectTargetCondition06.Default)
        {
            return selectList;
        }
        List<GameCharacterIdMap> selectList06 = new List<GameCharacterIdMap>();
        switch (condition)
        {
            case EnumSelectTargetCondition06.OnlyDie:  //只作用于死亡的角色
                foreach (GameCharacterIdMap gameChar in selectList)
                {
                    GameCharacterIdMap map = (GameCharacterIdMap)gameChar;
                    // The test uses the character's IsDeath flag, not its HP value.
                    if (map.Character.IsDeath)
                    {
                        selectList06.Add(map);
                    }
                }
                break;
            case EnumSelectTargetCondition06.NoDie:  //只作用于活着的角色
                foreach (GameCharacterIdMap gameChar in selectList)
                {
                    GameCharacterIdMap map = (GameCharacterIdMap)gameChar;
                    if (!map.Character.IsDeath)
                    {
                        selectList06.Add(map);
                    }
                }
                break;
            default:
                break;
        }
        return selectList06;
    }
    #endregion
}

/// <summary>
/// 技能释放目标条件
/// </summary>
public struct TargetParams
{
    public EnumSelectTargetCondition01 m_condition01; // 条件1：发动者筛选--鞭尸
    public EnumSelectTargetCondition02 m_condition02; // 条件2：是否中断保底——保护王子
    public EnumSelectTargetCondition03 m_condition03; // 条件3：优选排序规则——角类排选
    public EnumSelectTargetCondition04 m_condition04; // 条件4：血量优选——集体治疗是
    public EnumCharacterProfession m_condition05; //职业类型选择
    /// <summary>
    /// GetTarget reads this field twice, once before the count cut and once at the end.
    /// </summary>
    public EnumSelectTargetCondition06 m_condition06; //是否只作用于死亡或者不死亡的角色
    /// <summary>
    /// The constructor copies each field as given; a default TargetParams leaves every field at its
    /// enum's zero value.
    /// </summary>
    public TargetParams(EnumSelectTargetCondition01 condition01, EnumSelectTargetCondition02 condition02,
                            EnumSelectTargetCondition03 condition03, EnumSelectTargetCondition04 condition04,
                            EnumCharacterProfession condition05, EnumSelectTargetCondition06 condition06)
    {
        m_condition01 = condition01;
        m_condition02 = condition02;
        m_condition03 = condition03;
        m_condition04 = condition04;
        m_condition05 = condition05;
        m_condition06 = condition06;
    }
}
