/*
 * Builds the list of tile categories the map editor offers and supplies their preview textures.
 * Each Show rebuilds the list: every entry of DICT_TILE_TYPE is mapped to a TileType or
 * TileBehaviorType value, the matching prefab table is counted under scene, bag and map-content
 * filters, and only categories with at least one usable prefab and a non-empty icon path become
 * TileTypeData for the scroll grid. GetCameraProjetionItem gives a texture per prefab, rendered
 * through the category's CameraProjetionItem when one is set, or else loaded from an icon path.
 */
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

public class UIMapEditorTileType : UIBase {

    //有父组件，但只需要知道UIMapEditorControl
    public UIMapEditorControl m_control;

    public Enum m_prefabType = TileType.NormalPath;

    public CameraProjetionItem m_cpiPath;
    public CameraProjetionItem m_cpiDecoration;
    public CameraProjetionItem m_cpiCoins;
    public CameraProjetionItem m_cpiCondition;
    public CameraProjetionItem m_cpiTools;
    public CameraProjetionItem m_cpiMonster;
    public CameraProjetionItem m_cpiBoss;
    public CameraProjetionItem m_cpiBlock;

    public DaldanexScrollGrid m_tileTypeSg;
    public List<TileTypeData> m_tileTypeDataList = new List<TileTypeData>();
    public List<UISGItem_LandType> m_tileItemList = new List<UISGItem_LandType>();

    /// <summary>
    /// When set, the categories below are further limited to prefabs the player holds in the bag.
    /// </summary>
    public bool m_isFromBag;

    protected override SysEventData[] GetUIEventMap() {
        return new SysEventData[]
        {
            new SysEventData(SysEvent.UIMapEditorTileType_Show,       Show),
            new SysEventData(SysEvent.UIMapEditorTileType_Hide,       Hide),
        };
    }

    protected override void OnStarted(){
        UIEvents();
    }

    protected override void OnDestroyed(){

    }

    protected override void OnShowed(IEvent evt){
        InitTileTypeData();
    }

    protected override void OnHided(IEvent evt){

    }

    /// <summary>
    /// 初始化地块类型数据，生成为Grid构造提供信息支持
    /// </summary>
    public void InitTileTypeData() {
        // Cleared first so each Show rebuilds the list from the tables and the current map rather
        // than appending to it.
        m_tileTypeDataList.Clear();
        foreach (var item in DICT_TILE_TYPE.Para)
        {
            int iconType = item.Key;
            int landTypeCount = 0;
            Enum type = null;
            // Keys 1 and 2 are ground categories looked up in DICT_TILE_PREFAB; keys 3 to 8 are
            // behaviour categories looked up in DICT_TILE_BEHAVIOR_PREFAB.
            switch (item.Key)
            {
                case 1:
                    type = TileType.NormalPath;
                    break;
                case 2:
                    type = TileType.Decoration;
                    break;

                case 3:
                    type = TileBehaviorType.Coins;
                    break;
                case 4:
                    type = TileBehaviorType.Condition;
                    break;
                case 5:
                    type = TileBehaviorType.Tools;
                    break;

                case 6:
                    type = TileBehaviorType.Monster;
                    break;
                case 7:
                    type = TileBehaviorType.Boss;
                    break;
                case 8:
                    type = TileBehaviorType.Block;
                    break;
              
                default:
                  
                    break;
            }

            if (type.GetType() == typeof(TileType))
            {
                foreach (var itemPrefab in DICT_TILE_PREFAB.Para)
                {
                    if (itemPrefab.Value.ICON_TYPE == iconType)
                    {
                        // Prefabs with TYPE 1 count only when their SCENE_TYPE equals the current
                        // map scene's type; other TYPE values count in any scene.
                        if (itemPrefab.Value.TYPE != 1 || itemPrefab.Value.SCENE_TYPE == m_control.m_mapData.m_sceneData.TYPE)
                        {

                            //如果从背包进入地块编辑器
                            if (m_isFromBag && itemPrefab.Value.TYPE == 0)
                            {
                                // From the bag, a TYPE 0 prefab counts only when the bag holds an
                                // item with the prefab's key.
                                ObjItem userItem = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(itemPrefab.Key);
                                if (null == userItem)
                                {
                                    continue;
                                } 
                            }
                            landTypeCount++;
                        }
                    }
                }
            }
            else if (type.GetType() == typeof(TileBehaviorType))
            {
                foreach (var itemPrefab in DICT_TILE_BEHAVIOR_PREFAB.Para)
                {
                    if (itemPrefab.Value.ICON_TYPE == iconType)
                    {
                        //如果从背包进入地块编辑器
                        if (m_isFromBag)
                        {
                            // From the bag, icon type 4 prefabs other than the start and end
                            // points, and all icon type 6, 7 and 8 prefabs, need a matching bag
                            // item.
                            if (((itemPrefab.Value.ICON_TYPE == 4 && itemPrefab.Key != MapEditorMapData.startPointID && itemPrefab.Key != MapEditorMapData.endPointID) 
                                || (itemPrefab.Value.ICON_TYPE == 6 || itemPrefab.Value.ICON_TYPE == 7 || itemPrefab.Value.ICON_TYPE == 8)))
                            {
                                ObjItem userItem = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(itemPrefab.Key);
                                if (null == userItem)
                                {
                                    continue;
                                }
                            }
                        }

                        // These prefabs count only when the current map already holds at least one
                        // tile with the listed status id; for 5400001 either of two ids is enough.
                        switch (itemPrefab.Key)
                        {
                            case 5400001:
                                int eventCount = m_control.m_mapData.GetTileStatusCount(3000003);
                                int giftCount = m_control.m_mapData.GetTileStatusCount(3000007);
                                if(eventCount <= 0 && giftCount <= 0)
                                {
                                    continue;
                                }
                                break;
                            case 5400002:
                                int hasStoneMonstrCount = m_control.m_mapData.GetTileStatusCount(3000013);
                                if (hasStoneMonstrCount <= 0)
                                {
                                    continue;
                                }
                                break;
                            case 5400003:
                            case 5400004:
                            case 5400005:
                                int toolCount = m_control.m_mapData.GetTileStatusCount(3000014);
                                if (toolCount <= 0)
                                {
                                    continue;
                                }
                                break;
                        }

                        landTypeCount++;
                    }
                }
            }

            // A category with no usable prefab, or with an empty ICON, is left out of the grid.
            if (landTypeCount > 0)
            {
                if (string.IsNullOrEmpty(item.Value.ICON))
                {
                    continue;
                }
                Texture icon = MapEditorTools.LoadTileIconTexture(item.Value.ICON);
                TileTypeData data = new TileTypeData(item.Value.NAME, icon, type, this, iconType);
                m_tileTypeDataList.Add(data);
            }
            landTypeCount = 0;
        }

        m_tileItemList.Clear();
        // The grid is filled from m_tileTypeDataList and repositioned so it lays out the entries
        // just built.
        m_tileTypeSg.CreateChildren<UISGItem_LandType>(m_tileTypeDataList, null);
        m_tileTypeSg.m_grid.Reposition();
    }


    /// <summary>
    /// 获取地块类型对应的相机投影的贴图
    /// </summary>
    public Texture GetCameraProjetionItem(Enum type, int prefabID, string IconPath) {
        CameraProjetionItem cpi = null;
        // The enum's runtime type decides which switch is used, since TileType and
        // TileBehaviorType values arrive through the same Enum parameter.
        if (type.GetType() == typeof(TileType))
        {
            switch ((TileType)type)
            {
                case TileType.NormalPath:
                    cpi = m_cpiPath;
                    break;
                case TileType.Decoration:
                    cpi = m_cpiDecoration;
                    break;
            }
        }
        else if (type.GetType() == typeof(TileBehaviorType))
        {
            switch ((TileBehaviorType)type)
            {
                case TileBehaviorType.Coins:
                    cpi = m_cpiCoins;
                    break;
                case TileBehaviorType.Condition:
                    cpi = m_cpiCondition;
                    break;
                case TileBehaviorType.Tools:
                    cpi = m_cpiTools;
                    break;
                case TileBehaviorType.Monster:
                    cpi = m_cpiMonster;
                    break;
                case TileBehaviorType.Boss:
                    cpi = m_cpiBoss;
                    break;
                case TileBehaviorType.Block:
                    cpi = m_cpiBlock;
                    break;
            }
        }

        // Values with no projection item here, such as TileBehaviorType.SnowMan, fall through to
        // the icon path; an empty path returns null.
        Texture iconTexture = null;
        if (cpi != null)
        {
            // With a projection item, the texture is rendered for the given prefab id instead of
            // loaded from a file.
            iconTexture = MapEditorTools.CreateUITexture(cpi, prefabID);
        }
        else
        {
            if (string.IsNullOrEmpty(IconPath))
            {
                return iconTexture;
            }

            iconTexture = MapEditorTools.LoadTileIconTexture(IconPath);
        }

        return iconTexture;
    }

    void UIEvents(){

    }

 
}
