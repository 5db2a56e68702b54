/*
 * Keeps a saved tally of built buildings per building id and answers count queries filtered by
 * production item, by building type or by building id. AddBuildingCount is the only method that
 * writes: it finds or creates the entry for the id, refreshes its production id from the factory
 * table, then adds to the count.
 */
using System.Collections.Generic;

/// <summary>
/// 已建造的建筑数量记录(存档)
/// </summary>
[System.Serializable]
public class ObjAlreadyBuildingCountRecoder : ISaveData
{
    public List<ObjBuildingRecoderData> m_datas = new List<ObjBuildingRecoderData>();


    public void OnEnterGame(int offlineSeconds)
    {

    }

    public void OnFirstEnterGame()
    {
    }

    public void OnMorrowEnterGame()
    {
    }



    /// <summary>
    /// The production id is rewritten from the factory table on every call, so an id missing from
    /// that table keeps production id 0 and only matches OrderGetBuildingCount(0).
    /// </summary>
    public void AddBuildingCount(int buildingId, int count)
    {
        var data = m_datas.Find(x => x.m_buildingId == buildingId);
        if (data == null)
        {
            data = new ObjBuildingRecoderData(buildingId, 0);
            m_datas.Add(data);
        }
        BUILDING_FACTORY_DATA factoryData = null;
        if (DICT_BUILDING_FACTORY.Para.TryGetValue(buildingId, out factoryData))
        {
            data.m_productionId = factoryData.PRODUCT_ID;
        }

        data.m_count += count;
    }

    /// <summary>
    /// Sums the counts of every entry whose stored production id equals the item;
    /// CreateNewOrderData passes this total to the order quantity helper.
    /// </summary>
    public int OrderGetBuildingCount(int itemId)
    {
        int buildingCount = 0;
        m_datas.ForEach(x =>
        {
            if (x.m_productionId == itemId)
                buildingCount += x.m_count;
        });
        return buildingCount;
    }

    /// <summary>
    /// The type is looked up per entry on each call rather than stored, so the result follows the
    /// current building tables.
    /// </summary>
    public int GetBuildingCountByType(EBuildingType type)
    {
        int buildingCount = 0;
        m_datas.ForEach(x =>
        {
            if (TT2Helper.GetBuildingType(x.m_buildingId) == type)
                buildingCount += x.m_count;
        });
        return buildingCount;
    }

    public int GetBuildingCountByBuildingId(int buildingId)
    {
        int buildingCount = 0;
        m_datas.ForEach(x =>
        {
            if (x.m_buildingId == buildingId)
                buildingCount += x.m_count;
        });
        return buildingCount;
    }
}

[System.Serializable]
public class ObjBuildingRecoderData
{
    public int m_buildingId;
    public int m_count;
    public int m_productionId;
    public ObjBuildingRecoderData() { }
    public ObjBuildingRecoderData(int id, int count)
    {
        m_buildingId = id;
        m_count = count;
    }
}
