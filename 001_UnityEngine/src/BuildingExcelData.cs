/*
 * Builds the full config view of a building from one prefab id. The constructor first finds the
 * id's series and level in TT2Helper.BuildingSeriesIds. It then classifies the id by checking, in
 * order, the wasteland constant and the house, factory, obstacle and skill tables. The first match
 * fills the type-specific fields. It ends with SetFloor, which resolves the floor prefab. SetFloor
 * can be called again later to change the floor, as the wasteland plot does. An id that matches
 * nothing keeps the default type and only the series data.
 */
using UnityEngine;

/// <summary>
/// 建筑——配置类
/// 拥有建筑需要的更多的属性
/// 用于创建对应的数据
/// </summary>
public class BuildingExcelData
{
    #region Variables
    public EBuildingType m_type;

    /// <summary>
    /// 建筑预制体配置ID（区分等级的建筑ID)
    /// </summary>
    public int m_prefabId;

    /// <summary>
    /// 等级
    /// </summary>
    public int m_level = 1;

    /// <summary>
    /// 建筑物系列id
    /// </summary>
    public int m_seriesId;

    public BUILDING_HOUSE_DATA m_EXPLORE_DATA;
    public BUILDING_FACTORY_DATA m_RES_DATA;
    public BUILDING_OBSTACLE_DATA m_OBSTACLE_DATA;
    public BUILDING_SKILL_DATA m_SKILL_BUILDING;
    public SKILL_DATA m_SKILL;

    /// <summary>
    /// 是否可以移动
    /// </summary>
    public bool m_canMove;

    /// <summary>
    /// 可以出售
    /// </summary>
    public bool m_canSell;

    /// <summary>
    /// 有蓝图界面
    /// </summary>
    public bool m_hasHeadIcon;

    /// <summary>
    /// 是否可以合成
    /// </summary>
    public bool m_canCombination;

    /// <summary>
    /// 下一个等级的建筑物
    /// </summary>
    public int m_nextLevelBuildingId;

    /// <summary>
    /// 合成奖励积分
    /// </summary>
    public int m_combinationExp;

    /// <summary>
    /// 繁荣度
    /// </summary>
    public int m_prosperity;

    /// <summary>
    /// 预制体名字
    /// </summary>
    public string m_prefabName;

    /// <summary>
    /// 预制体路径
    /// </summary>
    public string m_prefabPath;

    /// <summary>
    /// 障碍物禁用时
    /// </summary>
    public string m_obsUnlockPrefabPath;

    /// <summary>
    /// 可解锁
    /// </summary>
    public string m_obsCanUnlockPath;

    /// <summary>
    /// 无法解锁
    /// </summary>
    public string m_obsLockPrefabPath;

    /// <summary>
    /// 地板数据配置类
    /// </summary>
    public FLOOR_DATA m_FLOOR_DATA;

    /// <summary>
    /// 地板ID
    /// </summary>
    public int m_floorId = 1;

    /// <summary>
    /// 地板预制体路径
    /// </summary>
    public string m_floorPrefabPath;

    /// <summary>
    /// 地板位置偏移
    /// </summary>
    public float m_floorPos_Y_offset;

    /// <summary>
    /// 生产道具ID
    /// </summary>
    public int m_productId;

    /// <summary>
    /// 道具的生产相关
    /// </summary>
    public ITEMS_DATA m_PRODUCTION;

    /// <summary>
    /// 工作类名字
    /// </summary>
    public string m_professionalName;

    /// <summary>
    /// 可住的人的配置类
    /// </summary>
    public PEOPLE_DATA m_PEOPLE_DATA;

    /// <summary>
    /// 是否可以居住人
    /// </summary>
    public bool m_canLivePeople;

    /// <summary>
    /// 住的人
    /// </summary>
    public int m_peopleCountMax = 1;

    /// <summary>
    /// 技能建筑的类型
    /// </summary>
    public ESKillBuildingType m_skillBuildingType = ESKillBuildingType.None;

    /// <summary>
    /// 是否拥有主题
    /// </summary>
    public bool m_hasPermutation;

    #endregion

    #region Functions

    public BuildingExcelData(int buildingId)
    {
        // 初始化等级
        m_prefabId = buildingId;
        // 等级、组
        foreach (var building in TT2Helper.BuildingSeriesIds)
        {
            bool isBreak = false;
            for (int i = 0; i < building.Value.Count; i++)
            {
                if (building.Value[i] == m_prefabId)
                {
                    m_seriesId = building.Key;
                    m_level = i + 1;

                    if (i < building.Value.Count - 1)
                    {
                        m_nextLevelBuildingId = building.Value[i + 1];
                        // A zero or negative next id leaves combining off.
                        m_canCombination = m_nextLevelBuildingId > 0;

                    }

                    isBreak = true;
                    break;
                }
            }
            // Leaves the outer loop once the id is found, so the first series containing it wins.
            if (isBreak)
            {
                break;
            }
        }

        // 是否有主题
        m_hasPermutation = TT2Helper.HasPermutation(m_seriesId);

        // 通过ID配置初始化建筑的类型
        // 开荒-荒地
        if (m_prefabId == DICT_SERVER_CONSTANT.Para[21000].VALUE1)
        {
            m_type = EBuildingType.Wasteland;
            m_prefabName = DICT_SERVER_CONSTANT.Para[21003].VALUE3;
            m_hasHeadIcon = true;

            m_floorId = DICT_SERVER_CONSTANT.Para[21001].VALUE1;

            m_professionalName = "开荒工人";
            // Overrides any combination flag set by the series lookup.
            m_canCombination = false;
        }
        // 房屋
        else if (DICT_BUILDING_HOUSE.Para.TryGetValue(m_prefabId, out m_EXPLORE_DATA))
        {
            m_type = EBuildingType.House;
            m_prefabName = m_EXPLORE_DATA.NAME;
            m_prefabPath = m_EXPLORE_DATA.ASSETBUNDLE;
            m_canMove = true;
            m_canSell = true;
            m_hasHeadIcon = true;
            m_prosperity = m_EXPLORE_DATA.SCORE;
            m_floorId = m_EXPLORE_DATA.FLOOR;
            m_combinationExp = m_EXPLORE_DATA.COMBINATION_EXP;

            // ID为人员配置类Id。
            DICT_PEOPLE.Para.TryGetValue(m_EXPLORE_DATA.PEOPLE_ID, out m_PEOPLE_DATA);
            // 人员数量依据等级而增长
            m_peopleCountMax = (int)Mathf.Pow(9, m_level - 1);
            m_canLivePeople = true;
        }
        // 工厂
        else if (DICT_BUILDING_FACTORY.Para.TryGetValue(m_prefabId, out m_RES_DATA))
        {
            m_type = EBuildingType.Factory;
            m_prefabName = m_RES_DATA.NAME;
            m_prefabPath = m_RES_DATA.ASSETBUNDLE;
            m_canMove = true;
            m_canSell = true;
            m_hasHeadIcon = true;
            m_prosperity = m_RES_DATA.SCORE;
            m_floorId = m_RES_DATA.FLOOR;
            m_combinationExp = m_RES_DATA.COMBINATION_EXP;
            // 通过ID配置初始化产品的类型
            m_professionalName = m_RES_DATA.PROFESSIONAL_NAME;
            m_productId = m_RES_DATA.PRODUCT_ID;
            DICT_ITEMS.Para.TryGetValue(m_productId, out m_PRODUCTION);
        }
        // 障碍物
        else if (DICT_BUILDING_OBSTACLE.Para.TryGetValue(m_prefabId, out m_OBSTACLE_DATA))
        {
            m_type = EBuildingType.Obstacle;
            m_prefabName = m_OBSTACLE_DATA.NAME;
            m_prefabPath = m_OBSTACLE_DATA.ASSETBUNDLE;

            m_floorId = m_OBSTACLE_DATA.FLOOR;
            m_canCombination = false;

        }
        // 技能建筑
        else if (DICT_BUILDING_SKILL.Para.TryGetValue(m_prefabId, out m_SKILL_BUILDING))
        {
            m_type = EBuildingType.Skill;
            m_prefabName = m_SKILL_BUILDING.NAME;
            m_prefabPath = m_SKILL_BUILDING.ASSETBUNDLE;
            m_floorId = m_SKILL_BUILDING.FLOOR;
            m_prosperity = m_SKILL_BUILDING.SCORE;
            m_canMove = true;
            m_hasHeadIcon = true;
            m_canCombination = false;
            if (DICT_SKILL.Para.TryGetValue(m_SKILL_BUILDING.SKILL_ID, out m_SKILL))
            {
                // 技能类型
                if (m_SKILL.FACTORY_PRODUCTION_UP > 0)
                {
                    m_skillBuildingType = ESKillBuildingType.Hospital;
                }
                else if (m_SKILL.ORDER_PRICE_UP > 0)
                {
                    m_skillBuildingType = ESKillBuildingType.School;
                }
                else
                {
                    m_skillBuildingType = ESKillBuildingType.Park;
                }

            }
            else
            {
                // A skill building whose skill id is missing becomes Space with a fixed display
                // name; the other fields set above are kept.
                m_type = EBuildingType.Space;
                m_prefabName = "草地";
            }
        }

        // 建筑物层级调整
        SetFloor(m_floorId);
    }

    /// <summary>
    /// 设置地板ID
    /// </summary>
    /// <param name="floorId"></param>
    public void SetFloor(int floorId)
    {
        // For an unknown floor id, m_FLOOR_DATA ends up null while m_floorId, the prefab path and
        // the offset keep their old values.
        if (DICT_FLOOR.Para.TryGetValue(floorId, out m_FLOOR_DATA))
        {
            m_floorId = floorId;
            // Picks one prefab variant at random on each call, so repeated calls may pick a
            // different model.
            m_floorPrefabPath = m_FLOOR_DATA.PREFAB_DIRECTORY +
                m_FLOOR_DATA.PREFAB_NAME[Random.Range(0, m_FLOOR_DATA.PREFAB_NAME.Length)];
            m_floorPos_Y_offset = m_FLOOR_DATA.POS_Y_OFFSET;

        }
    }
    #endregion
}
