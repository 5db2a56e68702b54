/*
 * Wraps an ObjBuildingCard and, at construction, looks up the building's prefab path, shop icon,
 * series ID and display name through TT2Helper using the card's building ID.
 */
using GAME;

public class BuildingCardData {
    /// <summary>
    /// 建筑格子
    /// </summary>
    public ObjBuildingCard m_buildingCard;

    /// <summary>
    /// 预制路径
    /// </summary>
    public string m_prefabPath;

    /// <summary>
    /// 商店里的图标
    /// </summary>
    public TT2Helper.PrefabIcon m_shopItemIcon;

    /// <summary>
    /// 建筑ID，没有就为0
    /// </summary>
    public int BuildingID {
        get {
            if(m_buildingCard != null) {
                return m_buildingCard.m_buildingID;
            }
            return 0;
        }
    }

    /// <summary>
    /// 建筑系ID
    /// </summary>
    public int BuildingTypeID {
        get;
        private set;
    }

    /// <summary>
    /// 建筑名字
    /// </summary>
    public string BuildingName {
        get;
        private set;
    }

    public BuildingCardData(ObjBuildingCard buildingCard) {
        // A null card leaves every member at its default, so BuildingID reads 0, BuildingTypeID is
        // 0, and the path, icon and name stay unset.
        if(buildingCard == null) {
            return;
        }

        m_buildingCard = buildingCard;

        m_prefabPath = TT2Helper.GetPrefabPath(m_buildingCard.m_buildingID);
        m_shopItemIcon = TT2Helper.GetPrefabIcon(m_buildingCard.m_buildingID);
        BuildingTypeID = TT2Helper.GetSeriesId(m_buildingCard.m_buildingID);
        BuildingName = TT2Helper.GetPrefabName(m_buildingCard.m_buildingID);
    }
}
