/*
 * Scroll-grid cell for one tile category in the map editor. Clicking it hides the category list
 * and builds the matching tile choices in ShowTileSelectDetail. It then raises
 * MapEditorTileDetailShow with those choices and puts the brush into Brush state. The choices are
 * filtered by icon type, by bag ownership when the editor works from the bag, by scene type, and
 * for some behaviours by tile counts already on the map. CameraProjetionItem renders an object
 * into a new RenderTexture for icons, and TileTypeData carries each cell's data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class UISGItem_LandType : ScrollGridItem
{
    public UITexture m_icon;
    public DaldanexLabel m_name;
    public DaldanexSprite m_select;
    public TileTypeData data;
    public override void FillData(IList datas, int index)
    {
        data = (TileTypeData)datas[index];
        if (m_icon != null) {

            m_icon.mainTexture = data.m_texture;
        }
        if (m_name != null) {

            m_name.Text = data.m_iconName;
        }
        // The static Equals compares two boxed enums by type and value, so the marker appears only
        // on the category matching the editor's current prefab type.
        m_select.gameObject.SetActive(Equals(data.m_landType,data.m_UIMapEditorTileType.m_prefabType));

        // The handler is reassigned on every fill, so a recycled cell always acts on its latest
        // data.
        UIEventListener.Get(gameObject).onClick =(GameObject x)=> { OnClick(); };
    }
    void OnClick()
    {
        // The category list is hidden before the detail list is shown.
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorTileListHide));
        List<TileDetailData> listTileDetailData= ShowTileSelectDetail(data.m_landType, data.m_iconType);
        //打开详细界面
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EventId.MapEditorTileDetailShow, listTileDetailData));

        data.m_UIMapEditorTileType.m_control.m_UIMapEditorBrush.SetState(TileMonoControlType.Brush);
    }

    /// <summary>
    /// showType:  1地板，2墙壁，3关卡开始点，4关卡结束点，5奖励(银币，能量)       6奖励（礼盒）7奖励（action代码）8奖励(场景，代码)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="showType"></param>
    /// <returns></returns>
    List<TileDetailData> ShowTileSelectDetail(Enum type, int showType)
    {
        // Any showType outside 1 to 8 falls through both branches and returns an empty list.
        List<TileDetailData> listTileDetailData = new List<TileDetailData>();
        if (showType == 1 || showType == 2)
        {
            foreach (var item in DICT_TILE_PREFAB.Para)
            {
                var id = item.Key;
                var name = item.Value.NAME;
                var icon = item.Value.ICON;
                if (item.Value.ICON_TYPE == showType)
                {
                    // From the bag, only walls (type 2) must be owned. Floors are always offered.
                    if (data.m_UIMapEditorTileType.m_isFromBag && item.Value.ICON_TYPE == 2)//墙壁才需要检查是否购买
                    {
                        var tileItem = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(id);
                        if (tileItem == null)
                            continue;
                    }
                    // Only tiles whose SCENE_TYPE matches the scene of the map being edited are
                    // listed.
                    if (item.Value.SCENE_TYPE == data.m_UIMapEditorTileType.m_control.m_mapData.m_sceneData.TYPE)
                    {
                        var texture = data.m_UIMapEditorTileType.GetCameraProjetionItem(type, id, icon);
                        var temp1 = new TileDetailData(item.Value.NAME, texture, type, id, data.m_UIMapEditorTileType.m_control.m_UIMapEditorTileList);
                        listTileDetailData.Add(temp1);
                    }
                }
            }
        }
        else if (showType == 3 || showType == 4 || showType == 5 || showType == 6 || showType == 7 || showType == 8)
        {
            foreach (var item in DICT_TILE_BEHAVIOR_PREFAB.Para)
            {
                var id = item.Key;
                var name = item.Value.NAME;
                var icon = item.Value.ICON;
                if (item.Value.ICON_TYPE == showType)
                {
                    if (data.m_UIMapEditorTileType.m_isFromBag) //从背包关卡制作检查背包中是否有该物件
                    {
                        // && binds tighter than ||, so ownership is required for type-4 items
                        // other than the start and end points, and for types 6, 7 and 8. Types 3
                        // and 5 are never checked. For example, endPointID passes without a bag
                        // lookup.
                        if (item.Value.ICON_TYPE == 4 && item.Key != MapEditorMapData.startPointID && item.Key != MapEditorMapData.endPointID ||
                        item.Value.ICON_TYPE == 6 || item.Value.ICON_TYPE == 7 || item.Value.ICON_TYPE == 8)
                        { 
                            var tileItem = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(id);
                            if (tileItem == null)
                                continue;
                        }
                    }
                    // The continue statements inside this switch skip the whole foreach item. Each
                    // listed id is hidden while the map's count for its tile id is zero or less.
                    switch (item.Key)
                    {
                        case 5400001:                           
                            var currEnergyCount = data.m_UIMapEditorTileType.m_control.m_mapData.GetTileStatusCount(3000003);
                            var currSilverCount = data.m_UIMapEditorTileType.m_control.m_mapData.GetTileStatusCount(3000007);
                            // The item stays listed if either count is positive. It is hidden only
                            // when both counts are zero or less.
                            if (currEnergyCount <= 0 && currSilverCount <= 0)
                                continue;
                            break;
                        case 5400002:
                            var currJelliesCount = data.m_UIMapEditorTileType.m_control.m_mapData.GetTileStatusCount(3000013);
                            if (currJelliesCount <= 0)
                                continue;
                            break;
                        case 5400003:
                        case 5400004:
                        case 5400005:
                            var currScoreCount = data.m_UIMapEditorTileType.m_control.m_mapData.GetTileStatusCount(3000014);
                            if (currScoreCount <= 0)
                                continue;
                            break;

                        default:
                            break;
                    }
                    // Behaviour choices use ICON_MAPEDITOR for their texture, while the tile
                    // branch above uses ICON.
                    var Texture = data.m_UIMapEditorTileType.GetCameraProjetionItem(type, id, item.Value.ICON_MAPEDITOR);
                    var temp2 = new TileDetailData(item.Value.NAME, Texture, type, id, data.m_UIMapEditorTileType.m_control.m_UIMapEditorTileList);
                    listTileDetailData.Add(temp2);
                }
            }
        }
        return listTileDetailData;
    }
}
/// <summary>
/// Renders an object into a texture for use as an icon. GetRendererTexture puts the object under
/// m_objPoint with zero position and rotation and activates it. It then makes a new copy of the
/// RenderTexture prefab and sets it as the camera's target. Coroutine_Destroy waits for the end of
/// the frame, clears the target and destroys this object.
/// </summary>
public class CameraProjetionItem : MonoBehaviour
{
    public Camera m_camera;
    public RenderTexture m_renderTexturePrefab;
    public Transform m_objPoint;
    /// <summary>
    /// 得到纹理，
    /// </summary>
    /// <param name="index"></param>
    /// <param name="go"></param>
    /// <returns></returns>
    public RenderTexture GetRendererTexture(int index, GameObject go)
    {
        if (go != null)
        {
            go.transform.SetParent(m_objPoint);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.Euler(Vector3.zero);
            go.SetActive(true);

        }
        // Every call creates a new texture and replaces the camera's previous target. The returned
        // texture is the caller's to keep.
        var texture = Instantiate(m_renderTexturePrefab);
        if (m_camera !=null)
        {
            m_camera.gameObject.SetActive(true);
            m_camera.targetTexture = texture;
        }
        return texture;
    }
    IEnumerator Coroutine_Destroy()
    {
        // Waiting until the end of the frame lets that frame's render finish before the target is
        // cleared.
        yield return new WaitForEndOfFrame();
        m_camera.targetTexture = null;
        Destroy(gameObject);
    }
}

/// <summary>
/// Data for one category cell. m_iconType selects the ShowTileSelectDetail branch, and
/// m_UIMapEditorTileType links back to the editor for bag, scene and brush access.
/// </summary>
public class TileTypeData
{
    public string m_iconName ;
    public Texture m_texture;
    public Enum m_landType;
    public int m_iconType;
    public UIMapEditorTileType m_UIMapEditorTileType;
    public TileTypeData(string iconName, Texture texture, Enum landType,
        UIMapEditorTileType UIMapEditorTileType,int iconType)
    {
        this.m_iconName = iconName;
        this.m_texture = texture;
        this.m_landType = landType;
        this.m_UIMapEditorTileType = UIMapEditorTileType;
        this.m_iconType = iconType;
    }
}
