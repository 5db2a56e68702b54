using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 点击后返回变化地皮
/// </summary>
public class ClickRes
{
    /// <summary>
    /// When false, FillBuildingRes still runs its full sequence rather than stopping.
    /// </summary>
    public bool m_res = false;
    public EPlaceBuildingType m_placeBuildingType= EPlaceBuildingType.Place;
    public List<Cell> m_changeList= new List<Cell>();
    public List<CombinationCourse> m_combinationRoot= new List<CombinationCourse>();
    public AddNewBuildingRes addNewBuildingRes=new AddNewBuildingRes();

    public ItemBaseRes m_addItemRes = new ItemBaseRes();

    public float m_leftMoveX;
    public float m_rightMoveX;
    public float m_topMoveZ;
    public float m_bottomMoveZ;

    /// <summary>
    /// 当前放置的建筑，连锁合并使用(连锁合并没有计算成最后一个)
    /// </summary>
    public BuildingData_Base m_clickBuilding;

    /// <summary>
    /// 当前点击的位置
    /// </summary>
    public CellPosition m_clickPos;

    //升级，图鉴界面使用
    public int m_lastBuildingId = 0;
    public int m_initBuildingId = 0;

    /// <summary>
    /// True only when the add-item result reports that no space was left; false if either nested
    /// result is null.
    /// </summary>
    public bool IsOutFull
    {
        get
        {
            return m_addItemRes != null && m_addItemRes.m_noSpaceRes != null && m_addItemRes.m_noSpaceRes.IsOutFull();
        }
    }

    public UpgradeInfo m_upgradeInfo;
}

/// <summary>
/// 点击返回的建筑变化
/// </summary>
public class AddNewBuildingRes
{
    public int m_newBuildingId=0;
    /// <summary>
    /// When set, the collection level-up event fires after the merge animations finish.
    /// </summary>
    public bool m_buildingLevelUpPf = false;
    //下一个级别
    public int m_combinationCount = 0;
}

public enum EPlaceBuildingType
{
    Place,
    Compound,
}

public class HarvestRes
{
    public ItemData m_harvestItem;

    public ItemData m_exp = new ItemData(EItemId.exp, 0);

    public BuildingData_Base m_buildingData;

    public HarvestRes()
    {
            
    }

    public HarvestRes(int itemId)
    {
        m_harvestItem = new ItemData(itemId,0);
    }
}
