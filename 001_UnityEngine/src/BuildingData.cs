/*
 * Holds per-cell building state on the map grid: position, table data built from a prefab id,
 * links to the four adjacent buildings, a usable flag and a count of days since placement.
 * Subclasses override the virtual hooks for moving, selling, work checks, per-frame and daily
 * updates, and most base versions return false or do nothing. The neighbour fields are filled from
 * outside and only read here, by the adjacency queries.
 */
using System;

public class BuildingData_Base {
    public CellPosition m_pos;
    public bool m_useful;
    public BuildingExcelData m_BUILDING_DATA;
    /// <summary>
    /// Starts at 1 for a newly built building; SetCombination overwrites this and
    /// m_lastCombinationCount together.
    /// </summary>
    public int m_combinationCount;
    public int m_lastCombinationCount;

    /// <summary>
    /// Adjacent buildings on the grid; null means no building on that side, and every neighbour
    /// query skips null links.
    /// </summary>
    public BuildingData_Base m_leftBuilding;
    public BuildingData_Base m_rightBuilding;
    public BuildingData_Base m_topBuilding;
    public BuildingData_Base m_bottomBuilding;

    public int m_builtDays;

    public virtual bool CanMove { get { return m_useful && m_BUILDING_DATA.m_canMove; } }
    public virtual bool CanSell { get { return m_useful && m_BUILDING_DATA.m_canSell; } }
    public virtual string PrefabPath { get { return m_BUILDING_DATA.m_prefabPath; } }
    public virtual int SelectBuildingAreaRange { get { return 0; } }

    public BuildingData_Base() {

    }
    /// <summary>
    /// Builds the table data from prefabId and starts the building as usable, with a combination
    /// count of one and no previous count.
    /// </summary>
    public BuildingData_Base(CellPosition pos, int prefabId) {
        this.m_pos = pos;
        m_BUILDING_DATA = new BuildingExcelData(prefabId);
        SetState(true);
        m_combinationCount = 1;
        m_lastCombinationCount = 0;
    }

    public virtual void Update() {

    }

    public virtual void NormalUpdate() {

    }

    public void SetState(bool useful) {
        m_useful = useful;
    }

    public virtual void SetCombination(int totalCount, int lastCombinationCount) {
        m_combinationCount = totalCount;
        m_lastCombinationCount = lastCombinationCount;
    }

    /// <summary>
    /// Sells for a quarter of the base card price, scaled by three for each level above the first,
    /// in the card's currency: price 100 at level 2 gives 100 * 3 / 4 = 75. The card is looked up
    /// by the first id in the building's series, and null is returned when the shop has no such
    /// card.
    /// </summary>
    public ItemData GetSellPrice() {
        int level = TT2Helper.GetBuildingLevel(m_BUILDING_DATA.m_prefabId);
        int startId = TT2Helper.GetBuildingIdsByBuildingId(m_BUILDING_DATA.m_prefabId)[0];
        ObjBuildingCard card = Singleton<GameSaver>.Instance.Recoder.m_buildingShop.GetNormalBuildingCard(startId);
        if (card != null) {
            double cost = (double)(card.m_price.m_count * (int)Math.Pow(3, level - 1) / 4.0);
            var sellPrice = new ItemData(card.m_price.m_id, cost);
            return sellPrice;
        }
        return null;
    }

    public virtual bool PeopleCanWork(BuildingData_House house) {
        return false;
    }

    public virtual bool SelfCanWork() {
        return false;
    }

    /// <summary>
    /// Counts the day before running the subclass hook, so OnNewDayStart already sees the increased
    /// m_builtDays.
    /// </summary>
    public void NewDayStar() {
        m_builtDays++;
        OnNewDayStart();
    }

    protected virtual void OnNewDayStart() {
    }

    /// <summary>
    /// True as soon as one non-null neighbour has the type; with no neighbours the result is false.
    /// </summary>
    public bool CloseToBuilding(EBuildingType type) {
        if (m_leftBuilding != null && m_leftBuilding.m_BUILDING_DATA.m_type == type
            || m_rightBuilding != null && m_rightBuilding.m_BUILDING_DATA.m_type == type
            || m_topBuilding != null && m_topBuilding.m_BUILDING_DATA.m_type == type
            || m_bottomBuilding != null && m_bottomBuilding.m_BUILDING_DATA.m_type == type) {
            return true;
        }
        return false;
    }

    public bool CloseToBuilding(int seiriesId) {
        if (m_leftBuilding != null && m_leftBuilding.m_BUILDING_DATA.m_seriesId == seiriesId
            || m_rightBuilding != null && m_rightBuilding.m_BUILDING_DATA.m_seriesId == seiriesId
            || m_topBuilding != null && m_topBuilding.m_BUILDING_DATA.m_seriesId == seiriesId
            || m_bottomBuilding != null && m_bottomBuilding.m_BUILDING_DATA.m_seriesId == seiriesId) {
            return true;
        }
        return false;
    }

    public override string ToString() {
        return string.Format("{0},{1},prefabId:{2},seriesId:{3}", m_pos, m_BUILDING_DATA.m_type, m_BUILDING_DATA.m_prefabId, m_BUILDING_DATA.m_seriesId);
    }

    public virtual bool CanBeSelect() {
        return false;
    }

    public virtual void UpdateFloor() {
    }
}

public class BuildingData_Obstacle : BuildingData_Base {
    /// <summary>
    /// An obstacle can grow only if its prefab can be upgraded and it has stood for at least the
    /// server's GrowTime days, as counted by NewDayStar.
    /// </summary>
    public bool CanGrow { get { return TT2Helper.CanUpgrade(m_BUILDING_DATA.m_prefabId) && m_builtDays >= DICT_SERVER_CONSTANT.Para[(int)EServerConstantType.GrowTime].VALUE1; } }

    public BuildingData_Obstacle(CellPosition pos, int buildingId) : base(pos, buildingId) {
    }
    protected override void OnNewDayStart() {
    }
}
