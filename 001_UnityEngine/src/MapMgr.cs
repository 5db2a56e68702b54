/*
 * Plain result holders for map operations. ClickRes records the outcome of acting on one cell: a
 * success flag, the cell, the ids and buildings touched, the combination steps, and the building
 * id before and after. The other result types wrap one or two ClickRes with a success flag and any
 * extra payload, such as sell money or dig experience.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.Developer;

public class ClickRes
{
    public bool m_res = false;
    public CellPosition m_clickPos;
    public List<int> m_combinateId = new List<int>();
    public List<BuildingData_Base> m_changeList = new List<BuildingData_Base>();
    public List<CombinationCourse> m_combinationRoot = new List<CombinationCourse>();
    public BuildingData_Base m_clickBuilding;
    public int m_initBuildingId;
    public int m_lastBuildingId;
    public EPlaceBuildingType m_placeBuildingType;
    /// <summary>
    /// True whenever the building id changed during the action; for example, init 101 and last 102
    /// gives true, and 101 and 101 gives false.
    /// </summary>
    public bool Combinate { get { return m_initBuildingId != m_lastBuildingId; } }
    public List<UIBuildingPropertyData> m_upgradeInfo;
    public AddNewBuildingRes addNewBuildingRes;
    public AddItemRes m_addItemRes;

    public void AddCombinatiId(int buildingId)
    {
        // Keeps m_combinateId free of duplicates, so adding the same id twice leaves a single
        // entry; the check is a linear scan.
        if (m_combinateId.Contains(buildingId))
            return;

        m_combinateId.Add(buildingId);
    }
}


public class MoveBuildingRes
{
    public bool m_res = false;
    public ClickRes m_oldBuildingRes;
    public ClickRes m_newBuildingRes;
}

public class ExchangeBuildingRes
{
    public bool m_res = false;
    public ClickRes m_res1;
    public ClickRes m_res2;
}

public class SellBuildingRes
{
    public bool m_res = false;
    public ItemData m_sellMoney;
    public ClickRes m_res1;
}

public class DigFinishRes
{
    public bool m_res = false;
    public int m_exp;
    public ClickRes m_res1;
}

public class NewDayRes
{
    public List<ClickRes> m_obsUpgrade = new List<ClickRes>();
    public List<ClickRes> m_newObs = new List<ClickRes>();
}

public class CombinationCourse
{
    /// <summary>
    /// Tree node of the building produced at this combination step, with the experience it gave
    /// stored beside it in m_exp.
    /// </summary>
    public TT2Tree<BuildingData_Base> m_building;
    public int m_exp;

    public CombinationCourse(TT2Tree<BuildingData_Base> building)
    {
        m_building = building;
    }
}

public class UnlockEquipmentGrid
{
    public int m_gridId;
    public bool m_isLock = true;          //是否以前是解锁状态
}
