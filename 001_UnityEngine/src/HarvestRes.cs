/*
 * Holds a harvest item, an exp item preset with EItemId.exp and 0, and building data; the int
 * constructor sets the harvest item.
 */
using System.Collections.Generic;
using UnityEngine;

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
