/*
 * Static helper and extension methods for a Unity city-building game. They cover mouse and touch
 * picking against 3D colliders and UI graphics, id lookups across many config dictionaries
 * (buildings, items, shops, equipment, skills, icons), grid distance, and small UI, animation and
 * transform extensions. Id lookups probe the tables in a fixed order, and the first table that
 * holds the id decides the result. Lazily built caches group ids into ordered level series for
 * buildings, businessmen, equipment, missions, item cards and permutations; nothing here resets
 * them, so the config tables must be loaded before first access. Many methods also read live state
 * through Singleton<GameSaver> or TT2ControlCenter.Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.U2D;
using UnityEngine.UI;
using GAME;

public static class TT2Helper
{
    /// <summary>
    /// Shared default duration. It is public and writable, so a change made anywhere is seen by
    /// every later reader.
    /// </summary>
    public static float m_doTweenDuration = 0.3f;

    /// <summary>
    /// These static fields are reused as out targets by the TryGetValue lookups below. After any
    /// call they hold only the row from the most recent lookup, and a failed TryGetValue leaves
    /// them null, so nothing should read them between calls.
    /// </summary>
    private static BUILDING_HOUSE_DATA m_EXPLORE_DATA;
    private static BUILDING_FACTORY_DATA m_RES_DATA;
    private static BUILDING_OBSTACLE_DATA m_OBS_DATA;
    private static BUILDING_TYPE_ID_DATA m_BUILDING_TYPE_ID;
    private static BUILDING_SKILL_DATA m_SKILL_BUILDING;
    private static SKILL_DATA m_SKILL;
    private static ITEMS_DATA m_ITEMS_DATA;
    private static SHOP_DATA m_SHOP_DATA;
    private static SHOP_TYPE_DATA m_SHOP_TYPE_DATA;
    private static EQUIPMENT_DATA m_EQUIPMENT_DATA;
    private static MARKET_DATA m_MARKET;
    private static ICON_DATA m_ICON_DATA;

    /// <summary>
    /// Holds the sprite name and atlas path that GetPrefabIcon fills and LoadSprite(Image,
    /// PrefabIcon) consumes. Both fields stay null when no table matched the id.
    /// </summary>
    public class PrefabIcon
    {
        public string m_iconName;
        public string m_iconAtlas;
    }

    #region transform

    /// <summary> 获取一个随机的rotation </summary>
    public static Quaternion GetRandomRotate() { return Quaternion.Euler(new Vector3(0f, UnityEngine.Random.Range(0, 4) * 90f)); }

    /// <summary> 为transform设置一个随机的rotation </summary>
    public static void TransformRandomRotate(this Transform tf)
    {
        if (tf != null)
        {
            // Random.Range with int bounds excludes the upper bound, so the multiplier is 0 to 3
            // and the Y rotation is 0, 90, 180 or 270 degrees.
            tf.localRotation = GetRandomRotate();
        }
    }

    #endregion transform

    #region Input

    /// <summary>
    /// Casts from the main camera through the mouse position, up to 10000 units, and returns the
    /// GameObject of the hit transform. It returns null when there is no main camera or nothing is
    /// hit.
    /// </summary>
    public static GameObject Get3DCameraRayObj()
    {
        GameObject hitObj = null;
        if (Camera.main != null)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Sets the bits for the UI and Ignore Raycast layers (built-in layers 5 and 2), then
            // inverts the mask, so every other layer can be hit.
            LayerMask uiMask = ~(1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("Ignore Raycast"));

            if (Physics.Raycast(ray, out hit, 10000f, uiMask))
            {
                if (hit.transform != null)
                {
                    hitObj = hit.transform.gameObject;
                }
            }
        }
        return hitObj;
    }

    /// <summary>
    /// Walks every hit along the ray and returns the first component T found on the hit transform
    /// or any of its parents. It returns default (null) when nothing matches.
    /// </summary>
    public static T Get3DCameraRayObj<T>() where T : UnityEngine.Object
    {
        T resultComponent = default;
        if (Camera.main != null)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Debug.DrawRay(ray.origin, ray.direction, Color.green);
            LayerMask uiMask = ~(1 << LayerMask.NameToLayer("UI") | 1 << LayerMask.NameToLayer("Ignore Raycast"));
            // RaycastAll does not sort its hits by distance, so the first match in this loop need
            // not be the nearest matching object.
            RaycastHit[] hits = Physics.RaycastAll(ray, 10000f, uiMask);
            foreach (RaycastHit hit in hits)
            {
                resultComponent = hit.transform.GetComponentInParent<T>();
                if (resultComponent != null)
                {
                    break;
                }
            }
            Debugger.Log("[wei]ray count:{0}", hits.Length);

            // This second, unmasked raycast only feeds the log message and has no effect on the
            // returned value.
            if (Physics.Raycast(ray, out RaycastHit _hit))
            {
                Debugger.Log("[wei]ray到了:{0}", _hit.collider.name);
            }
        }
        return resultComponent;
    }

    /// <summary>
    /// Same as Get3DCameraRayObj except that only Ignore Raycast is masked out, so colliders on the
    /// UI layer can be returned.
    /// </summary>
    public static GameObject GetCameraRayObj()
    {
        GameObject hitObj = null;
        if (Camera.main != null)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            LayerMask uiMask = ~(1 << LayerMask.NameToLayer("Ignore Raycast"));
            if (Physics.Raycast(ray, out hit, 10000f, uiMask))
            {
                if (hit.transform != null)
                {
                    hitObj = hit.transform.gameObject;
                }
            }
        }
        return hitObj;
    }

    /// <summary>
    /// Returns true only on the frame a left mouse press or the first touch begins while
    /// EventSystem reports the pointer over a UI object. It needs an active EventSystem.current.
    /// </summary>
    public static bool ClickUI()
    {
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Projects a world point to screen space with the main camera, then into the local space of
    /// the Canvas that encloses uigameObject, using that canvas's worldCamera (null for overlay
    /// canvases). The result is relative to the canvas pivot, or Vector2.zero when no parent Canvas
    /// exists.
    /// </summary>
    public static Vector2 Transform3DToUIPosition(GameObject uigameObject, Vector3 worldPosition)
    {
        Canvas canvas = uigameObject.GetComponentInParent<Canvas>();
        Vector2 localPos = Vector2.zero;
        if (canvas != null)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), Camera.main.WorldToScreenPoint(worldPosition), canvas.worldCamera, out localPos);
        }
        return localPos;
    }

    #endregion Input

    #region Common function
    
    /// <summary>
    /// Casts the item row's TYPE column to EItemType. Ids missing from the item table give
    /// EItemType.None.
    /// </summary>
    public static EItemType GetItemType(this int itemId)
    {
        ITEMS_DATA itemData = null;
        if (DICT_ITEMS.Para.TryGetValue(itemId, out itemData))
        {
            return (EItemType)itemData.TYPE;
        }
        return EItemType.None;
    }

    /// <summary>
    /// Fixed id-to-enum mapping: four ids share briefcase1, and every other id, including unknown
    /// ones, falls through to bag.
    /// </summary>
    public static EItemId GetItemIdType(this int itemId)
    {
        switch (itemId)
        {
            case 210001:
            case 210002:
            case 210003:
            case 210004:
                return EItemId.briefcase1;
            case 220001:
                return EItemId.gold;
            case 220003:
                return EItemId.crystal;
            case 220002:
                return EItemId.exp;
            case 5010001:
                return EItemId.people;
            case 5010005:
                return EItemId.job;
        }
        return EItemId.bag;
    }


    /// <summary> 计算一个建筑升级需要的Card数量 </summary>
    public static int GetUpgradeCardCount(int buildingId)
    {
        // Only skill buildings have an upgrade card count. Any other id returns 0 and leaves
        // m_SKILL_BUILDING null.
        if (DICT_BUILDING_SKILL.Para.TryGetValue(buildingId, out m_SKILL_BUILDING))
        {
            return m_SKILL_BUILDING.UPGRADE_CARD_COUNT;
        }
        return 0;
    }
    
    /// <summary>
    /// Read from server constant 21000 on every access. The dictionary indexer throws if that row
    /// is missing, so the constants must be loaded before any method that compares against
    /// WastelandId runs.
    /// </summary>
    public static int WastelandId
    {
        get
        {
            int id = DICT_SERVER_CONSTANT.Para[21000].VALUE1;
            return  id;
        }
    }

    /// <summary>
    /// Read from column VALUE3 of server constant 21003. GetPrefabName and GetPrefabDesc return it
    /// for the wasteland id.
    /// </summary>
    public static string WastelandName
    {
        get
        {
            return DICT_SERVER_CONSTANT.Para[21003].VALUE3;
        }
    }

    /// <summary>
    /// Checks the wasteland id first, which has no bundle path, then the house, factory, obstacle
    /// and skill-building tables in that order. Unknown ids return an empty string.
    /// </summary>
    public static string GetPrefabPath(int prefabId)
    {
        string path = string.Empty;

        if (prefabId == WastelandId)
        {
            path = string.Empty;
        }
        else if (DICT_BUILDING_HOUSE.Para.TryGetValue(prefabId, out m_EXPLORE_DATA))
        {
            path = m_EXPLORE_DATA.ASSETBUNDLE;
        }
        else if (DICT_BUILDING_FACTORY.Para.TryGetValue(prefabId, out m_RES_DATA))
        {
            path = m_RES_DATA.ASSETBUNDLE;
        }
        else if (DICT_BUILDING_OBSTACLE.Para.TryGetValue(prefabId, out m_OBS_DATA))
        {
            path = m_OBS_DATA.ASSETBUNDLE;
        }
        else if (DICT_BUILDING_SKILL.Para.TryGetValue(prefabId, out m_SKILL_BUILDING))
        {
            path = m_SKILL_BUILDING.ASSETBUNDLE;
        }
        return path;
    }

    /// <summary>
    /// Uses the same probe order as GetPrefabPath. Unknown ids stay Space, so Space also means "not
    /// in any building table"; CreateBuildingData relies on this and builds a BuildingData_Space
    /// for them.
    /// </summary>
    public static EBuildingType GetBuildingType(this int prefabId)
    {
        EBuildingType result = EBuildingType.Space;
        if (prefabId == WastelandId)
        {
            result = EBuildingType.Wasteland;
        }
        else if (DICT_BUILDING_HOUSE.Para.TryGetValue(prefabId, out m_EXPLORE_DATA))
        {
            result = EBuildingType.House;
        }
        else if (DICT_BUILDING_FACTORY.Para.TryGetValue(prefabId, out m_RES_DATA))
        {
            result = EBuildingType.Factory;
        }
        else if (DICT_BUILDING_OBSTACLE.Para.TryGetValue(prefabId, out m_OBS_DATA))
        {
            result = EBuildingType.Obstacle;
        }
        else if (DICT_BUILDING_SKILL.Para.TryGetValue(prefabId, out m_SKILL_BUILDING))
        {
            result = EBuildingType.Skill;
        }
        return result;
    }

    /// <summary>
    /// Cached GraphicRaycasters. The list is refilled only while it is null or empty, so raycasters
    /// created after it fills are not searched until every cached one has been destroyed.
    /// </summary>
    private static List<GraphicRaycaster> graphicRaycasters;
    public static GameObject Skode_GetCurrentSelect()
    {
        GameObject result = null;

        if (graphicRaycasters == null || graphicRaycasters.Count == 0)
        {
            graphicRaycasters = GameObject.FindObjectsOfType<GraphicRaycaster>().ToList();
        }

        if (graphicRaycasters == null || graphicRaycasters.Count == 0)
        {
            return null;
        }

        // Unity's overloaded == treats destroyed objects as null, so this drops raycasters
        // destroyed since the cache was built.
        graphicRaycasters.RemoveAll(x => x == null);

        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.pressPosition = (Vector2)Input.mousePosition;
        eventData.position = (Vector2)Input.mousePosition;
        List<RaycastResult> raycastResults = new List<RaycastResult>();

        foreach (GraphicRaycaster graphicRaycaster in graphicRaycasters)
        {
            // Results build up in one shared list across raycasters; the topmost entry overall is
            // returned.
            graphicRaycaster.Raycast(eventData, raycastResults);
        }

        if (raycastResults.Count > 0)
        {
            // Sorts descending by sorting layer value, then by sortingOrder, then by depth, so
            // index 0 is the graphic drawn on top. For example, a hit on layer value 1 with order
            // 0 comes before one on layer value 0 with order 10, because the layer is compared
            // first.
            raycastResults.Sort((a, b) =>
            {
                int layerA = SortingLayer.GetLayerValueFromID(a.sortingLayer);
                int layerB = SortingLayer.GetLayerValueFromID(b.sortingLayer);
                if (layerA != layerB) { return layerB.CompareTo(layerA); }
                if (a.sortingOrder != b.sortingOrder) { return b.sortingOrder.CompareTo(a.sortingOrder); }
                return b.depth.CompareTo(a.depth);
            });
            result = raycastResults[0].gameObject;
        }

        return result;
    }

    /// <summary>
    /// Probe order: wasteland, house, factory, building type table, items, shops, shop types,
    /// equipment, skill buildings. Because the building type table is checked, series ids also
    /// resolve to a name. Unknown ids give an empty string.
    /// </summary>
    public static string GetPrefabName(this int prefabId)
    {
        string name = string.Empty;
        if (prefabId == WastelandId)
        {
            name = WastelandName;
        }
        else if (DICT_BUILDING_HOUSE.Para.TryGetValue(prefabId, out m_EXPLORE_DATA))
        {
            name = m_EXPLORE_DATA.NAME;
        }
        else if (DICT_BUILDING_FACTORY.Para.TryGetValue(prefabId, out m_RES_DATA))
        {
            name = m_RES_DATA.NAME;
        }
        else if (DICT_BUILDING_TYPE_ID.Para.TryGetValue(prefabId, out m_BUILDING_TYPE_ID))
        {
            name = m_BUILDING_TYPE_ID.NAME;
        }
        else if (DICT_ITEMS.Para.TryGetValue(prefabId, out m_ITEMS_DATA))
        {
            name = m_ITEMS_DATA.NAME;
        }
        else if (DICT_SHOP.Para.TryGetValue(prefabId, out m_SHOP_DATA))
        {
            name = m_SHOP_DATA.NAME;
        }
        else if (DICT_SHOP_TYPE.Para.TryGetValue(prefabId, out m_SHOP_TYPE_DATA))
        {
            name = m_SHOP_TYPE_DATA.NAME;
        }
        else if (DICT_EQUIPMENT.Para.TryGetValue(prefabId, out m_EQUIPMENT_DATA))
        {
            name = m_EQUIPMENT_DATA.NAME;
        }
        else if (DICT_BUILDING_SKILL.Para.TryGetValue(prefabId, out m_SKILL_BUILDING))
        {
            name = m_SKILL_BUILDING.NAME;
        }
        return name;
    }

    /// <summary>
    /// Same probe order as GetPrefabName but returns DESCRIPTION columns. The wasteland id returns
    /// WastelandName, since no description is read for it.
    /// </summary>
    public static string GetPrefabDesc(int prefabId)
    {
        string name = string.Empty;
        if (prefabId == WastelandId)
        {
            name = WastelandName;
        }
        else if (DICT_BUILDING_HOUSE.Para.TryGetValue(prefabId, out m_EXPLORE_DATA))
        {
            name = m_EXPLORE_DATA.DESCRIPTION;
        }
        else if (DICT_BUILDING_FACTORY.Para.TryGetValue(prefabId, out m_RES_DATA))
        {
            name = m_RES_DATA.DESCRIPTION;
        }
        else if (DICT_BUILDING_TYPE_ID.Para.TryGetValue(prefabId, out m_BUILDING_TYPE_ID))
        {
            name = m_BUILDING_TYPE_ID.DESCRIPTION;
        }
        else if (DICT_ITEMS.Para.TryGetValue(prefabId, out m_ITEMS_DATA))
        {
            name = m_ITEMS_DATA.DESCRIPTION;
        }
        else if (DICT_SHOP.Para.TryGetValue(prefabId, out m_SHOP_DATA))
        {
            name = m_SHOP_DATA.DESCRIPTION;
        }
        else if (DICT_SHOP_TYPE.Para.TryGetValue(prefabId, out m_SHOP_TYPE_DATA))
        {
            name = m_SHOP_TYPE_DATA.DESCRIPTION;
        }
        else if (DICT_EQUIPMENT.Para.TryGetValue(prefabId, out m_EQUIPMENT_DATA))
        {
            name = m_EQUIPMENT_DATA.DESCRIPTION;
        }
        else if (DICT_BUILDING_SKILL.Para.TryGetValue(prefabId, out m_SKILL_BUILDING))
        {
            name = m_SKILL_BUILDING.DESCRIPTION;
        }
        return name;
    }


    public static void ShowTips(string v, params object[] args)
    {
        // string.Format throws FormatException when v refers to more placeholders than args
        // supplies.
        ShowTips(string.Format(v, args));
    }

    public static void ShowTips(string v)
    {
        // Only raises a ShowTips event through GameSystem.EventMgr; whatever handles that event
        // does the displaying.
        GameSystem.EventMgr.TriggerEvent(new ShowTips_HandlerEventArgs(v));
    }

    /// <summary>
    /// Id 0 returns an empty PrefabIcon without logging. Market and shop rows recurse into the item
    /// they sell, so they show that item's icon. The wasteland check comes last here, after every
    /// table, unlike the other lookups where it comes first.
    /// </summary>
    public static PrefabIcon GetPrefabIcon(int prefabId)
    {
        PrefabIcon result = new PrefabIcon();
        if (prefabId != 0)
        {
            if (DICT_BUILDING_HOUSE.Para.TryGetValue(prefabId, out m_EXPLORE_DATA))
            {
                result.m_iconName = m_EXPLORE_DATA.SPRITE;
                result.m_iconAtlas = m_EXPLORE_DATA.ATLAS;
            }
            else if (DICT_BUILDING_FACTORY.Para.TryGetValue(prefabId, out m_RES_DATA))
            {
                result.m_iconName = m_RES_DATA.SPRITE;
                result.m_iconAtlas = m_RES_DATA.ATLAS;
            }
            else if (DICT_ITEMS.Para.TryGetValue(prefabId, out m_ITEMS_DATA))
            {
                result.m_iconName = m_ITEMS_DATA.ICON;
                result.m_iconAtlas = m_ITEMS_DATA.ATLAS;
            }
            else if (DICT_EQUIPMENT.Para.TryGetValue(prefabId, out m_EQUIPMENT_DATA))
            {
                result.m_iconName = m_EQUIPMENT_DATA.SPRITE;
                result.m_iconAtlas = m_EQUIPMENT_DATA.ATLAS;
            }
            else if (DICT_SHOP_TYPE.Para.TryGetValue(prefabId, out m_SHOP_TYPE_DATA))
            {
                result.m_iconName = m_SHOP_TYPE_DATA.ICON;
                result.m_iconAtlas = m_SHOP_TYPE_DATA.ATLAS;
            }
            else if (DICT_MARKET.Para.TryGetValue(prefabId, out m_MARKET))
            {
                // If SELL_ITEM_ID is itself a market id, the recursion continues until it reaches
                // an id from another table.
                return GetPrefabIcon(m_MARKET.SELL_ITEM_ID);
            }
            else if (DICT_SHOP.Para.TryGetValue(prefabId, out m_SHOP_DATA))
            {
                return GetPrefabIcon(m_SHOP_DATA.ITEM_ID);
            }
            else if (DICT_BUILDING_SKILL.Para.TryGetValue(prefabId, out m_SKILL_BUILDING))
            {
                result.m_iconName = m_SKILL_BUILDING.SPRITE;
                result.m_iconAtlas = m_SKILL_BUILDING.ATLAS;
            }
            else if (DICT_SKILL.Para.TryGetValue(prefabId, out m_SKILL))
            {
                result.m_iconName = m_SKILL.ICON;
                result.m_iconAtlas = m_SKILL.ATLAS;
            }
            else if (DICT_ICON.Para.TryGetValue(prefabId, out m_ICON_DATA))
            {
                result.m_iconName = m_ICON_DATA.ICON;
                result.m_iconAtlas = m_ICON_DATA.ATLAS;
            }
            else if (prefabId == WastelandId)
            {
                result.m_iconName = IconPath.GetIcon(EIconType.Icon_Land);
                result.m_iconAtlas = IconPath.GetAtlas(EAtlasType.City);
            }

            // Logs when either the name or the atlas is missing. The half-filled PrefabIcon is
            // still returned.
            if (string.IsNullOrEmpty(result.m_iconAtlas) || string.IsNullOrEmpty(result.m_iconName))
            {
                Debugger.LogError("[ahin] Prefab ID {0} icon or atlas is null!! IconAtlas = {1}  iconName = {2}", prefabId, result.m_iconAtlas, result.m_iconName);
            }
        }
        return result;
    }

    public static int GetShopItemId(int shopId)
    {
        // Returns 0 when shopId is not in the shop table.
        if (DICT_SHOP.Para.TryGetValue(shopId, out m_SHOP_DATA))
        {
            return m_SHOP_DATA.ITEM_ID;
        }
        return 0;
    }

    #region Cell Position

    /// <summary>
    /// Hands out one shared CellPosition that every call overwrites. For example, a = Temp(1,2)
    /// followed by b = Temp(3,4) leaves a and b as the same object at (3,4), so the result must not
    /// be kept past the next call.
    /// </summary>
    public static CellPosition CellPositionGetTemporary(int x, int z) { m_posTemporary.SetPos(x, z); return m_posTemporary; }
    private static CellPosition m_posTemporary = new CellPosition();
    public static bool EqualsPos(this CellPosition c1, CellPosition c2) { return EqualsPos(c1, c2.x, c2.z); }
    /// <summary>
    /// Matches only when the array has exactly two elements, read as x then z.
    /// </summary>
    public static bool EqualsPos(this CellPosition c1, int[] c2) { return c2.Length == 2 && EqualsPos(c1, c2[0], c2[1]); }
    /// <summary>
    /// A null c1 never matches.
    /// </summary>
    public static bool EqualsPos(this CellPosition c1, int x, int z) { return c1 != null && c1.x == x && c1.z == z; }

    /// <summary>
    /// Only axis-aligned offsets give a direction; diagonals and equal cells give none. For
    /// example, from (0,0): (2,0) gives x=2, so left; (-3,0) gives right; (0,-1) gives bottom;
    /// (1,1) gives none.
    /// </summary>
    public static EPosDir CalculateDir(CellPosition c1, CellPosition c2)
    {
        EPosDir dir = EPosDir.none;
        if (EqualsPos(c1, c2))
        {
            return dir;
        }
        int x = c2.x - c1.x, z = c2.z - c1.z;
        if (x == 0)
        {
            if (z > 0)
            {
                dir = EPosDir.top;
            }
            else if (z < 0)
            {
                dir = EPosDir.bottom;
            }
        }
        else if (z == 0)
        {
            if (x > 0)
            {
                dir = EPosDir.left;
            }
            else if (x < 0)
            {
                dir = EPosDir.right;
            }
        }
        return dir;
    }

    public static EShopType GetShopType(int shopId)
    {
        SHOP_DATA shopData = null;
        if (DICT_SHOP.Para.TryGetValue(shopId, out shopData))
        {
            // Casts the shop row's TYPE to EShopType. Unknown shop ids give none.
            return (EShopType)shopData.TYPE;
        }
        return EShopType.none;
    }

    /// <summary>
    /// Uses Manhattan distance. For example, (1,2) to (4,0) is |1-4| + |2-0| = 5, so InRange with
    /// range 5 is true and with range 4 is false.
    /// </summary>
    public static bool InRange(CellPosition p1, CellPosition p2, int range) { return CalculateDistance(p1, p2) <= range; }
    public static int CalculateDistance(CellPosition c1, CellPosition c2) { return CalculateDistance(c1.x, c1.z, c2.x, c2.z); }
    public static int CalculateDistance(CellPosition c1, int c2x, int c2z) { return CalculateDistance(c1.x, c1.z, c2x, c2z); }
    public static int CalculateDistance(int c1x, int c1z, int c2x, int c2z) { return Mathf.Abs(c1x - c2x) + Mathf.Abs(c1z - c2z); }

    #endregion Cell Position

    #endregion Common function

    #region Object Expand Method
    /// <summary>
    /// Checks activeSelf, not activeInHierarchy, so an object that is active under an inactive
    /// parent counts as active and is left alone.
    /// </summary>
    public static void SetGameObjectActive(this GameObject gameObject, bool active) { if (gameObject != null && gameObject.activeSelf != active) { gameObject.SetActive(active); } }
    public static void SetGameObjectActive(this MaskableGraphic uiObj, bool active) { if (uiObj != null) { SetGameObjectActive(uiObj.gameObject, active); } }
    /// <summary>
    /// Visible, raycast-blocking and interactable together. Hide clears all three, and the
    /// GameObject itself stays active in both cases.
    /// </summary>
    public static void Show(this CanvasGroup cg)
    {
        if (cg == null)
        { return; }
        cg.alpha = 1;
        cg.blocksRaycasts = true;
        cg.interactable = true;
    }

    public static void Hide(this CanvasGroup cg)
    {
        if (cg == null)
        { return; }

        cg.alpha = 0;
        cg.blocksRaycasts = false;
        cg.interactable = false;
    }

    /// <summary>
    /// Unlike the GameObject overload, this never calls SetActive; it only toggles the CanvasGroup
    /// through Show and Hide.
    /// </summary>
    public static void SetGameObjectActive(this CanvasGroup cg, bool active)
    {
        if (active) { Show(cg); }
        else { Hide(cg); }
    }
    #endregion Object Expand Method
    #region UI Function

    public static void ResetPosition(this ScrollRect sr)
    {
        if (sr != null)
        {
            // Moves the content to local origin; the ScrollRect's velocity and normalized position
            // are not touched.
            sr.content.localPosition = Vector3.zero;
        }
        else
        {
            Debugger.Log("[wei]ScrollRect is null");
        }
    }
    public static void LoadSprite(this Image img, EIconType icon, EAtlasType atlas) { LoadSprite(img, IconPath.GetIcon(icon), IconPath.GetAtlas(atlas)); }
    public static void LoadSprite(this Image img, PrefabIcon icon) { LoadSprite(img, icon.m_iconName, icon.m_iconAtlas); }
    /// <summary>
    /// Does nothing on a null or inactive Image, so an Image that is inactive keeps its old sprite
    /// until it is loaded again while active.
    /// </summary>
    public static void LoadSprite(this Image img, string iconName, string spriteAtlasABPath)
    {
        if (img != null && img.gameObject.activeSelf)
        {
            var sprite = img.sprite;
            // SpriteAtlas.GetSprite returns clones named "name(Clone)", so the suffix is stripped
            // before comparing. For example, a current sprite "icon_gold(Clone)" with iconName
            // "icon_gold" skips the reload.
            if (sprite == null || (sprite != null && sprite.name != iconName && sprite.name.Replace("(Clone)", string.Empty) != iconName))
            {
                var newSprite = GetSprite(iconName, spriteAtlasABPath);

                if (newSprite != null)
                {
                    img.sprite = newSprite;
                }
                else
                {
                    Debugger.LogError("[ahin] 加载Sprite错误 iconName = {0} spriteAtlasABPath = {1} gameObject = {2}", iconName, spriteAtlasABPath, img.transform.GetHierarchyPath());
                }
            }
        }
    }

    /// <summary>
    /// Builds the path recursively from the root down. For example, Icon under Panel under Root
    /// gives "Root/Panel/Icon".
    /// </summary>
    public static string GetHierarchyPath(this Transform transform)
    {
        if (transform.parent != null)
        {
            var path = string.Format("{0}/{1}", transform.parent.GetHierarchyPath(), transform.gameObject.name);
            return path;
        }
        else
        {
            return transform.gameObject.name;
        }
    }

    /// <summary>
    /// Loads the atlas through ResourceManager by path. It returns null when either the atlas or
    /// the named sprite is missing.
    /// </summary>
    public static Sprite GetSprite(string iconName, string spriteAtlasABPath)
    {
        var atlas = UnitySingleton<ResourceManager>.Instance.LoadResource<SpriteAtlas>(spriteAtlasABPath);

        if (atlas != null)
        {
            var newSprite = atlas.GetSprite(iconName);
            if (newSprite != null)
            {
                return newSprite;
            }
        }
        return null;
    }
    /// <summary>
    /// Unlike the Image overload, it does not strip "(Clone)", does not check active state, and on
    /// a failed load keeps the old sprite without logging.
    /// </summary>
    public static void LoadSprite(this SpriteRenderer img, string iconName, string spriteAtlasABPath)
    {
        if (img != null && img.sprite.name != iconName)
        {
            var newSprite = GetSprite(iconName, spriteAtlasABPath);
            if (newSprite != null)
            {
                img.sprite = newSprite;
            }
        }
    }

    public static void SetText(this Text text, string format, params object[] args) { SetText(text, string.Format(format, args)); }
    public static void SetText(this Text text, string txt) { if (text != null) { text.text = txt; } }
    /// <summary>
    /// Overload resolution picks string, then double, before this object overload. For example,
    /// SetText(t, 5) converts the int to double and goes through DoubleTool.ToStringUnit.
    /// </summary>
    public static void SetText(this Text text, object txt) { SetText(text, txt.ToString()); }
    public static void SetText(this Text text, double doubleValue) { SetText(text, DoubleTool.ToStringUnit(doubleValue)); }
    /// <summary>
    /// Assigns only when the value differs from the current one.
    /// </summary>
    public static void SetValue(this Slider slider, float value) { if (slider != null && slider.value != value) { slider.value = value; } }

    /// <summary>
    /// Only Factory-typed buildings are handled; all other types return without effect. The count
    /// returned by AddWorkingPeople, not the requested count, is passed to people.PeopleGoWork.
    /// </summary>
    public static void PeopleGoWork(BuildingData_Base buildingData, WorkPeople people, int count)
    {
        if (buildingData == null || people == null)
        {
            return;
        }
        switch (buildingData.m_BUILDING_DATA.m_type)
        {
            case EBuildingType.Factory:
                {
                    // Assumes that data whose type is Factory is a BuildingData_Factory; the cast
                    // throws otherwise.
                    BuildingData_Factory building = (BuildingData_Factory)buildingData;
                    int inHouseCount = building.AddWorkingPeople(people, count);
                    people.PeopleGoWork(building, inHouseCount);
                    break;
                }
        }
    }

    /// <summary>
    /// Returns null for a null GameObject and otherwise reuses an existing component before adding
    /// one.
    /// </summary>
    public static T TT2_GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = null;
        if (go != null)
        {
            component = go.GetComponent<T>();
            if (component == null)
            {
                component = go.AddComponent<T>();
            }
        }

        return component;
    }

    public static void TT2_RemoveComponents<T>(this GameObject gameObject) where T : UnityEngine.Object
    {
        // GetComponentsInChildren includes the object itself and, by default, only active
        // children. Destroy is deferred to the end of the frame, so the components still exist for
        // the rest of this frame.
        T[] grphics = gameObject.GetComponentsInChildren<T>();

        for (int i = grphics.Length - 1; i >= 0; --i)
        {
            UnityEngine.Object.Destroy(grphics[i]);
        }
    }

    /// <summary>
    /// Visits depth-first, the root first and then each child subtree in index order.
    /// </summary>
    public static void SetChildGameObject(this GameObject go, Action<GameObject> func)
    {
        if (go != null && func != null)
        {
            func.Invoke(go);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                SetChildGameObject(go.transform.GetChild(i).gameObject, func);
            }
        }
    }

    /// <summary>
    /// EventSystem.RaycastAll sorts its results with its own raycaster ordering, so index 0 is the
    /// frontmost object by that ordering. Skode_GetCurrentSelect sorts by sorting layer instead.
    /// Returns null when nothing is under the pointer.
    /// </summary>
    public static GameObject GetCurrentRayObj()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, raycastResults);
        return raycastResults.Count > 0 ? raycastResults[0].gameObject : (GameObject)null;
    }
    
    public static bool AreaIsUnlock(int areaId)
    {
        // Reads the live save data: true when any opened area record carries this id.
        return Singleton<GameSaver>.Instance.Recoder.m_map.m_area.m_openAreaDatas.Exists(x => x.m_areaId == areaId);
    }

    /// <summary> 获取用与显示的stageID </summary>
    public static int GetStageIDByAreaID(int areaID)
    {
        int result = 0;
        // Returns the highest stage ID among stages whose AREA is at most areaID, or 0 when none
        // qualify. For example, with stages {1: AREA 0, 2: AREA 5, 3: AREA 10} and areaID 7,
        // stages 1 and 2 qualify, so the result is 2.
        foreach (STAGE_DATA stage in DICT_STAGE.Para.Values)
        {
            if (areaID >= stage.AREA)
            {
                result = Math.Max(result, stage.ID);
            }
        }
        return result;
    }

    #region 建筑升级相关

    /// <summary> 获取建筑升级类型 </summary>
    public static EBuildingUpgradeType GetBuildingUpgradeType(int seriesId)
    {
        // Decided by the type of the series' first (level 1) building: Skill series upgrade by
        // Card, any other series by Combinate, and unknown or empty series give None.
        List<int> ids = GetBuildingIdsBySeries(seriesId);
        if (ids != null && ids.Count > 0)
        {
            EBuildingType type = GetBuildingType(ids[0]);
            switch (type)
            {
                case EBuildingType.Skill:
                    return EBuildingUpgradeType.Card;
                default:
                    return EBuildingUpgradeType.Combinate;
            }
        }
        else
        {
            return EBuildingUpgradeType.None;
        }
    }

    /// <summary>
    /// Unknown ids produce a BuildingData_Space, because GetBuildingType defaults to Space. Wall
    /// and any other type return null. The remaining constructor arguments are fixed starting
    /// values.
    /// </summary>
    public static BuildingData_Base CreateBuildingData(CellPosition pos, int buildingId)
    {
        BuildingData_Base baseData = null;

        switch (GetBuildingType(buildingId))
        {
            case EBuildingType.House:
                baseData = new BuildingData_House(pos, buildingId);
                break;
            case EBuildingType.Wasteland:
                baseData = new BuildingData_Wasteland(pos, buildingId, true, 1, 0);
                break;
            case EBuildingType.Factory:
                baseData = new BuildingData_Factory(pos, buildingId, 0, 0);
                break;
            case EBuildingType.Space:
                baseData = new BuildingData_Space(pos);
                break;
            case EBuildingType.Obstacle:
                baseData = new BuildingData_Obstacle(pos, buildingId);
                break;
            case EBuildingType.Skill:
                baseData = new BuildingData_Skill(pos, buildingId, ESkillBuildingState.Lock, 0, 0, 0, 0);
                break;
            case EBuildingType.Wall:
                break;
            default:
                break;
        }

        return baseData;
    }

    public static List<int> GetUnlockBuildingSeriesIds()
    {
        // Built fresh on each call from two sources: series unlocked by the character level table,
        // then series of unlocked skill buildings on the saved map. Both paths skip duplicates.
        List<int> m_unlockBuildingSeriesIds = new List<int>();

        //所有解锁的建筑系列
        foreach (var item in DICT_CHAR_LEVEL.Para)
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_char.m_level >= item.Value.LEVEL && item.Value.UNLOCK_BUILDING_TYPE_ID > 0 && !m_unlockBuildingSeriesIds.Contains(item.Value.UNLOCK_BUILDING_TYPE_ID))
            {
                m_unlockBuildingSeriesIds.Add(item.Value.UNLOCK_BUILDING_TYPE_ID);
            }
        }

        //卡牌升级解锁的建筑系列
        foreach (var item in Singleton<GameSaver>.Instance.Recoder.m_map.m_buildingDatas)
        {
            if (GetBuildingType(item.m_buildingId) == EBuildingType.Skill)
            {
                // Map entries that are not ObjBuilding_Skill give null from the cast and are
                // skipped, even when their id resolves to a skill building.
                ObjBuilding_Skill _info = item as ObjBuilding_Skill;
                if (_info != null && _info.IsUnlock)
                {
                    int seriesId = GetSeriesId(item.m_buildingId);
                    m_unlockBuildingSeriesIds.AddItem(seriesId);
                }
            }
        }

        return m_unlockBuildingSeriesIds;
    }

    public static List<int> GetUnlockBuildingProductionId()
    {
        var ret = new List<int>();
        // Keeps only factories the unlock recoder marks as unlocked whose product has item-card
        // data; AddItem drops repeated product ids. The first call also builds the ItemCardDatas
        // cache.
        foreach (var item in DICT_BUILDING_FACTORY.Para)
        {
            if (Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingIdIsUnlock(item.Key))
            {
                ItemCardExcelData itemCardData = ItemCardGetDataByItemId(item.Value.PRODUCT_ID);
                if (itemCardData != null)
                {
                    ret.AddItem(item.Value.PRODUCT_ID);
                }
            }
        }
        return ret;
    }

    public static List<int> GetBusinessmanOrderItemId()
    {
        //解锁的生产配方
        List<int> itemIds = new List<int>();
        // For each saved unlocked series, takes the level 1 building. An unknown series yields the
        // series id itself, which normally misses the factory table, so only factory series
        // contribute items.
        foreach (int seriesId in Singleton<GameSaver>.Instance.Recoder.m_char.m_unlockBuildingSeriesIds)
        {
            //当前等级配方并加入itemId
            int buildingId = GetBuildingLevel1IdBySeriesId(seriesId);
            BUILDING_FACTORY_DATA factoryData = null;
            if (DICT_BUILDING_FACTORY.Para.TryGetValue(buildingId, out factoryData))
            {
                itemIds.AddItem(factoryData.PRODUCT_ID);
            }
        }
        return itemIds;
    }

    /// <summary>
    /// Returns the upgrade card id of level 1 for each unlocked Skill series; series of other types
    /// are skipped.
    /// </summary>
    public static List<int> GetUnlockBuildingCardId()
    {
        var cardIds = new List<int>();
        foreach (var item in GetUnlockBuildingSeriesIds())
        {
            int buildingId = GetBuildingLevel1IdBySeriesId(item);
            EBuildingType type = GetBuildingType(buildingId);
            if (type == EBuildingType.Skill)
            {
                BUILDING_SKILL_DATA buildingData = null;
                if (DICT_BUILDING_SKILL.Para.TryGetValue(buildingId, out buildingData))
                {
                    cardIds.Add(buildingData.UPGRADE_CARD_ID);
                }
            }
        }
        return cardIds;
    }
    #endregion

    /// <summary>
    /// Recurses through every transform child, active or not, and assigns only when the flag
    /// differs.
    /// </summary>
    public static void SetStatic(this GameObject go, bool isStatic)
    {
        if (go != null)
        {
            if (go.isStatic != isStatic)
            {
                go.isStatic = isStatic;
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                SetStatic(go.transform.GetChild(i).gameObject, isStatic);
            }
        }
    }

    /// <summary> 创建子类物体 </summary>
    public static T CreateChild<T>(this Transform tf, UIPrefab prefab, IList datas, int index) where T : UIPrefab
    {
        // When the new child is not a T the result is null, but the instantiated child still stays
        // in the hierarchy.
        var child = tf.CreateChild(prefab, datas, index);
        return child != null ? child as T : null;
    }

    /// <summary>
    /// The clone is activated, since the prefab may be an inactive template. It then receives the
    /// whole data list plus its index so it can read its own entry.
    /// </summary>
    public static UIPrefab CreateChild(this Transform tf, UIPrefab prefab, IList datas, int index)
    {
        UIPrefab child = GameObject.Instantiate(prefab, tf) as UIPrefab;
        child.gameObject.SetGameObjectActive(true);
        child.SetData(datas, index);
        return child;
    }

    public static List<T> CreateChildren<T>(this Transform tf, UIPrefab prefab, IList datas) where T : UIPrefab
    {
        // Existing children are destroyed first, but Destroy is deferred, so they remain until the
        // end of the frame. A template that is itself a child of tf is destroyed as well.
        tf.DestroyChildren();
        List<T> allchild = new List<T>();
        // With null or empty data the children are still cleared and an empty list is returned.
        if ((datas == null || datas.Count == 0))
        {
            return allchild;
        }

        for (int i = 0; i < datas.Count; i++)
        {
            var child = tf.CreateChild<T>(prefab, datas, i);
            if (child)
            {
                allchild.Add(child);
            }
        }

        return allchild;
    }

    public static void DestroyChildren(this Transform tf)
    {
        if (tf != null)
        {
            // Iterates from the last child to the first, so indexes stay valid whichever way
            // Destroy takes effect.
            for (int i = tf.childCount - 1; i >= 0; i--)
            {
                GameObject.Destroy(tf.GetChild(i).gameObject);
            }
        }
    }

    #region RectTransform helper
    /// <summary>
    /// Copies world position, sizeDelta, local rotation and local scale. sizeDelta reproduces the
    /// target's size only when both rects use the same anchors. The |= operator evaluates every
    /// setter, so all four run, and the result is true if any of them changed something.
    /// </summary>
    public static bool SetTargetRect(this RectTransform self, RectTransform target)
    {
        bool retVal = false;
        if (self != null && target != null)
        {
            retVal |= self.SetPosition(target.position);
            retVal |= self.SetSizeDelta(target.sizeDelta);
            retVal |= self.SetLocalRotation(target.localRotation);
            retVal |= self.SetLocalScale(target.localScale);
        }
        return retVal;
    }
    /// <summary>
    /// Unity's Vector3 and Quaternion equality operators are approximate, so tiny differences count
    /// as equal and are not assigned. Returns true only when an assignment happened.
    /// </summary>
    public static bool SetPosition(this RectTransform self, Vector3 position)
    {
        bool retVal = false;
        if (self != null && self.position != position)
        {
            self.position = position;
            retVal = true;
        }
        return retVal;
    }

    public static bool SetSizeDelta(this RectTransform self, Vector2 sizeDelta)
    {
        bool retVal = false;
        if (self != null && self.sizeDelta != sizeDelta)
        {
            self.sizeDelta = sizeDelta;
            retVal = true;
        }
        return retVal;
    }

    public static bool SetLocalRotation(this RectTransform self, Quaternion localRotation)
    {
        bool retVal = false;
        if (self != null && self.localRotation != localRotation)
        {
            self.localRotation = localRotation;
            retVal = true;
        }
        return retVal;
    }

    public static bool SetLocalScale(this Transform self, Vector3 localScale)
    {
        bool retVal = false;
        if (self != null && self.localScale != localScale)
        {
            self.localScale = localScale;
            retVal = true;
        }
        return retVal;
    }
    #endregion

    #region DataMgr - 建筑

//静态方法
    /// <summary> <系列ID，List<系列建筑ID> > 字典缓存 </summary>
    public static Dictionary<int, List<int>> BuildingSeriesIds { get { if (m_buildingSeriesIds == null) { m_buildingSeriesIds = new Dictionary<int, List<int>>(); List<int> eachList; foreach (var item in DICT_BUILDING_TYPE_ID.Para) { eachList = new List<int>(); if (item.Value.LEVEL1_ID > 0) { eachList.Add(item.Value.LEVEL1_ID); if (item.Value.LEVEL2_ID > 0) { eachList.Add(item.Value.LEVEL2_ID); if (item.Value.LEVEL3_ID > 0) { eachList.Add(item.Value.LEVEL3_ID); if (item.Value.LEVEL4_ID > 0) { eachList.Add(item.Value.LEVEL4_ID); if (item.Value.LEVEL5_ID > 0) { eachList.Add(item.Value.LEVEL5_ID); if (item.Value.LEVEL6_ID > 0) { eachList.Add(item.Value.LEVEL6_ID); if (item.Value.LEVEL7_ID > 0) { eachList.Add(item.Value.LEVEL7_ID); } } } } } } } m_buildingSeriesIds.Add(item.Key, eachList); } } return m_buildingSeriesIds; } }
    /// <summary>
    /// Cache behind BuildingSeriesIds, keyed by series id from the building type table. Each list
    /// holds LEVEL1_ID to LEVEL7_ID in order and stops at the first non-positive value. For
    /// example, 101, 102, 0, 104 gives [101, 102]. A row with LEVEL1_ID 0 still gets an empty list.
    /// </summary>
    private static Dictionary<int, List<int>> m_buildingSeriesIds;
    /// <summary> 字典缓存，一个系列的所有建筑ID </summary>
    public static List<int> GetBuildingIdsBySeries(int seriesId) { List<int> ret = null; BuildingSeriesIds.TryGetValue(seriesId, out ret); return ret; }
    /// <summary> 一个系列的所有建筑ID，level1,2,...max  </summary>
    public static List<int> GetBuildingIdsByBuildingId(int buildingId) { foreach (var item in BuildingSeriesIds.Values) { if (item.Contains(buildingId)) { return item; } } return new List<int>(); }
    /// <summary> 获取建筑ID解锁等级 </summary>
    public static int GetBuildingUnlockLevel(int buildingId) { int seriesID = GetSeriesId(buildingId); return GetBuildingTypeUnlockLevel(seriesID); }
    /// <summary> 获取建筑系列解锁等级 </summary>
    public static int GetBuildingTypeUnlockLevel(int seriesID) { if (seriesID > 0) { foreach (var item in DICT_CHAR_LEVEL.Para) { if (item.Value.UNLOCK_BUILDING_TYPE_ID == seriesID) { return item.Value.LEVEL; } } } return int.MaxValue; }
    /// <summary> 获取一个建筑ID对应的系列ID </summary>
    public static int GetSeriesId(this int buildingId) { foreach (var item in BuildingSeriesIds) { if (item.Value.Contains(buildingId)) { return item.Key; } } return 0; }
    /// <summary> 获取一个建筑ID对应的系列最低级ID </summary>
    public static int GetBuildingLevel1Id(int buildingId) { List<int> ids = GetBuildingIdsByBuildingId(buildingId); if (ids.Count > 0) { return ids[0]; } return buildingId;}
    /// <summary>
    /// The level is 1-based: level 1 returns ids[0]. It returns 0 when the level exceeds the series
    /// length or the id belongs to no series. For example, with series [101, 102, 103], level 3
    /// gives 103 and level 4 gives 0.
    /// </summary>
    public static int GetBuildingIdByLevel(int buildingId, int level) { List<int> ids = GetBuildingIdsByBuildingId(buildingId); return ids.Count >= level ? ids[level - 1] : 0; }
    /// <summary> 获取一个建筑ID对应的系列最高级ID </summary>
    public static int GetBuildingLevelMaxId(int buildingId) { List<int> ids = GetBuildingIdsByBuildingId(buildingId); if (ids.Count > 0) { return ids[ids.Count - 1]; } return buildingId; }
    /// <summary> 获取一个建筑系列对应的系列最低级ID </summary>
    public static int GetBuildingLevel1IdBySeriesId(int seriesId) { List<int> ids = GetBuildingIdsBySeries(seriesId); if (ids != null && ids.Count > 0) { return ids[0]; } return seriesId; }
    /// <summary> 获取建筑的最大等级 </summary>
    public static int GetBuildingMaxLevel(int buildingId) { if (buildingId <= 0) { return 1; } foreach (var item in BuildingSeriesIds) { if (item.Value.Contains(buildingId)) { return item.Value.Count; } } return 1; }
    /// <summary>
    /// Gives the 1-based position in the first series containing the id; for example, 102 in [101,
    /// 102, 103] is level 2. An id in no series also reports level 1.
    /// </summary>
    public static int GetBuildingLevel(this int buildingId) { foreach (var item in BuildingSeriesIds.Values) { if (item.Contains(buildingId)) { return item.IndexOf(buildingId) + 1; } } return 1; }
    /// <summary> 工人是否能够继续升级 </summary> 
    public static bool CanUpgrade(int buildingId) { return GetNextLevelBuildingId(buildingId) > 0; }
    /// <summary> 获取下一级的建筑ID </summary>
    public static int GetNextLevelBuildingId(int buildingId) { var buildingIds = GetBuildingIdsByBuildingId(buildingId); int currentIndex = buildingIds.IndexOf(buildingId); if (currentIndex < buildingIds.Count - 1) { return buildingIds[currentIndex + 1]; } return 0; }
    /// <summary> 获取一级小天狼buildingID </summary>
    public static int GetObstacleBuildingLv1() { foreach (var item in DICT_BUILDING_OBSTACLE.Para) { if (GetBuildingLevel(item.Key) == 1) { return item.Key; } } return 0; }
    /// <summary> 建筑是否被解锁 </summary>
    public static bool GetBuildingIdIsUnlock(int buildingId)
    {
        // Both unlock queries read the live unlock recoder in the save, so results change as the
        // game progresses.
        return Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.BuildingIdIsUnlock(buildingId);
    }

    public static bool GetSeriesIdIsUnlock(int seriesId)
    {
        return Singleton<GameSaver>.Instance.Recoder.m_map.m_unlockRecoder.SeriesIdIsUnlock(seriesId);
    }
    #endregion

    #region DataMgr - 商人订单

    /// <summary>
    /// 订单需求数量公式
    /// </summary>
    /// <param name="itemId">物品Id</param>
    /// <param name="buildingCount">厂房个数</param>
    /// <param name="itemInBagCount">背包物品持有量</param>
    /// <returns>需求数量</returns>
    public static double OrderGetItemCount(int itemId, int buildingCount, double itemInBagCount)
    {
        //PLA:常数A=min{4,ROUNDUP（厂房个数*升级系数【1->5，2->5，3->5，4-1.5,5-1.5,6-2,7-2.6】/10,0）}
        float A = Mathf.Ceil((float)buildingCount / (float)DICT_SERVER_CONSTANT.Para[19002].VALUE1) * DICT_SERVER_CONSTANT.Para[19003].VALUE2 + 0.5f;
        // A is ceil(buildingCount / constant 19002 VALUE1) times constant 19003 VALUE2, plus 0.5,
        // capped at 4. For example, with VALUE1 = 5 and VALUE2 = 1.5, seven buildings give
        // ceil(1.4) = 2, so 2 * 1.5 + 0.5 = 3.5, which is kept under the cap.
        if (A > 4)
        {
            A = 4;
        }
        //PLA:研究中心加成数值C，取值0-1（最大加成百分比，增加C 个人员）
        //C科技星级*系数/研究中心个数*20（目前研究中心只有一个，没有21级开放）
        ObjBuildingEquipmentData sichData = Singleton<GameSaver>.Instance.Recoder.m_researchSys.GetEquipmentDataByProducitonId(itemId);

        // C is the research equipment's house output bonus for this production id, or 0 when no
        // research data exists.
        float C = sichData == null ? 0 : sichData.m_DATA.HOUSE_INCREASE_OUTPUT;
        //PLA:物品加值B=物品配置提升量+（角色等级-1）

        ITEMS_DATA itemData = null;
        // An unknown item leaves itemData null, and the formula then adds 0 in place of
        // BASE_COUNT.
        DICT_ITEMS.Para.TryGetValue(itemId, out itemData);
        //公式
        //PLA:订单个数=（厂房个数-1）^2*A*（1+C）+（玩家当前该物品持有量/K 个人）四舍五入+B+（玩家当前等级-1）^2+5 个

        double ret = Mathf.Pow(buildingCount - 1, 2) * A * (1 + C * DICT_SERVER_CONSTANT.Para[22004].VALUE2) + (itemInBagCount / DICT_SERVER_CONSTANT.Para[19004].VALUE1) + (itemData == null ? 0 : itemData.BASE_COUNT) + (int)Mathf.Pow(Singleton<GameSaver>.Instance.Recoder.m_char.m_level - 1, 2) + 5;
        return ret;
    }

    #endregion

    /// <summary> 商人等级搜索(Lv1,...,Lv10) </summary>
    public static Dictionary<int, List<int>> BusinessmanSeriesIds { get { if (m_businessmanSeriesIds == null) { m_businessmanSeriesIds = new Dictionary<int, List<int>>(); List<int> eachList; foreach (var item in DICT_BUSINESSMAN_SERIES_ID.Para) { eachList = new List<int>(); for (int level = 1; level < int.MaxValue; level++) { int businessmanId = 0; PropertyInfo propertyInfo = item.Value.GetType().GetProperty(string.Format("LEVEL{0}_ID", level)); if (propertyInfo != null) { businessmanId = (int)propertyInfo.GetValue(item.Value); } if (businessmanId <= 0) { break; } eachList.Add(businessmanId); } if (eachList.Count > 0) { m_businessmanSeriesIds.Add(item.Key, eachList); } } } return m_businessmanSeriesIds; } }
    /// <summary>
    /// Cache behind BusinessmanSeriesIds, filled by reflection: LEVEL1_ID, LEVEL2_ID and so on are
    /// read until a property is missing or its value is not positive. Each property must be an int
    /// or the cast throws. Rows with no levels are left out.
    /// </summary>
    private static Dictionary<int, List<int>> m_businessmanSeriesIds;
    /// <summary>
    /// Returns the 1-based level within its series, or -1 when the id is in no series.
    /// </summary>
    public static int GetBusinessmanLevel(int businessmanId) { foreach (var item in BusinessmanSeriesIds.Values) { if (item.Contains(businessmanId)) { return item.IndexOf(businessmanId) + 1; } } return -1; }
    /// <summary>
    /// Returns the series length; an unknown id reports 1.
    /// </summary>
    public static int GetBusinessmanMaxLevel(int businessmanId) { foreach (var item in BusinessmanSeriesIds.Values) { if (item.Contains(businessmanId)) { return item.Count; } } return 1; }
    /// <summary>
    /// The level is 1-based, and a level outside 1 to the series length throws. An id in no series
    /// returns 0.
    /// </summary>
    public static int GetBusinessmanIdWithLevel(int businessmanId, int level) { foreach (var item in BusinessmanSeriesIds.Values) { if (item.Contains(businessmanId)) { return item[level - 1]; } } return 0; }
    /// <summary>
    /// Compares the 1-based level with the series length. For example, the last id in a ten-entry
    /// series is level 10 of 10, so it is false.
    /// </summary>
    public static bool BusinessmanCanUpgrade(int businessmanId) { return GetBusinessmanLevel(businessmanId) < GetBusinessmanMaxLevel(businessmanId); }
    /// <summary>
    /// Returns level + 1 while an upgrade remains, otherwise -1.
    /// </summary>
    public static int GetBusinessmanNextLevel(int businessmanId) { return BusinessmanCanUpgrade(businessmanId) ? GetBusinessmanLevel(businessmanId) + 1 : -1; }
    /// <summary>
    /// Returns the id one level up in the same series, or -1 at max level.
    /// </summary>
    public static int GetBusinessmanNextLevelId(int businessmanId) { return BusinessmanCanUpgrade(businessmanId) ? GetBusinessmanIdWithLevel(businessmanId, GetBusinessmanNextLevel(businessmanId)) : -1; }
    /// <summary>
    /// Returns -1 when the id is in no series.
    /// </summary>
    public static int GetBusinessmanSeriesId(int businessmanId) { foreach (var item in BusinessmanSeriesIds) { if (item.Value.Contains(businessmanId)) { return item.Key; } } return -1; }
    /// <summary>
    /// True when any character-level row at or below charLevel unlocks this businessman's series.
    /// For example, a row with LEVEL 8 unlocking the series makes charLevel 8 or more true.
    /// </summary>
    public static bool BusinessmanCanUnlock(int businessmanId, int charLevel) { int seriesId = GetBusinessmanSeriesId(businessmanId); foreach (var item in DICT_CHAR_LEVEL.Para) { if (charLevel >= item.Value.LEVEL && seriesId == item.Value.UNLOCK_BUSINESSMAN_KIND_ID) { return true; } } return false; }

    #region DataMgr - 配方
    /// <summary> 是否有该配方，同时个数大于0 </summary>
    public static bool HasPermutation(int seriesId) { foreach (var item in Permutations) { if (item.m_seriesId == seriesId) { return item.m_DATAs.Count > 0; } } return false; }
    #endregion

    #region DataMgr - 装备
    //<系列ID,level1~maxlevel建筑ID>
    public static Dictionary<int, List<int>> EquipmentIds { get { if (m_equipmentIds == null) { m_equipmentIds = new Dictionary<int, List<int>>(); List<int> eachList; foreach (var item in DICT_EQUIPMENT_SERIES.Para) { eachList = new List<int>(); for (int level = 1; level < int.MaxValue; level++) { int equipmentId = 0; PropertyInfo propertyInfo = item.Value.GetType().GetProperty(string.Format("LEVEL{0}_ID", level)); if (propertyInfo != null) { equipmentId = (int)propertyInfo.GetValue(item.Value); } if (equipmentId <= 0) { break; } eachList.Add(equipmentId); } if (eachList.Count > 0) { m_equipmentIds.Add(item.Key, eachList); } } } return m_equipmentIds; } }
    /// <summary>
    /// Cache behind EquipmentIds, built with the same reflection scheme as the businessman series.
    /// Empty series are never stored, so ret[0] below always exists for a stored key.
    /// </summary>
    private static Dictionary<int, List<int>> m_equipmentIds;
    /// <summary>
    /// Returns 0 for an unknown series.
    /// </summary>
    public static int EquipmentGetLevel1Id(int seriesId) { List<int> ret = null; if (EquipmentIds.TryGetValue(seriesId, out ret)) { return ret[0]; } return 0; }
    /// <summary>
    /// The level is 1-based and throws when out of range. An id in no series returns itself, unlike
    /// the businessman version, which returns 0.
    /// </summary>
    public static int EquipmentGetIdWithLevel(int equipmentId, int level) { foreach (var item in EquipmentIds.Values) { if (item.Contains(equipmentId)) { return item[level - 1]; } } return equipmentId; }
    /// <summary>
    /// Returns the 1-based position, or 1 when the id is in no series.
    /// </summary>
    public static int EquipmentGetLevel(int equipmentId) { foreach (var item in EquipmentIds.Values) { if (item.Contains(equipmentId)) { return item.IndexOf(equipmentId) + 1; } } return 1; }
    /// <summary>
    /// Returns the series length, or 1 when the id is in no series.
    /// </summary>
    public static int EquipmentGetMaxLevel(int equipmentId) { foreach (var item in EquipmentIds.Values) { if (item.Contains(equipmentId)) { return item.Count; } } return 1; }
    /// <summary>
    /// At max level the input id comes back unchanged, so callers detect "no upgrade" by comparing
    /// the result with the input.
    /// </summary>
    public static int EquipmentGetNextLevelId(int equipmentId) { return EquipmentCanUpgrade(equipmentId) ? EquipmentGetIdWithLevel(equipmentId, EquipmentGetLevel(equipmentId) + 1) : equipmentId; }
    /// <summary>
    /// For example, the third id of a three-entry series is level 3 of 3, so it cannot upgrade.
    /// </summary>
    public static bool EquipmentCanUpgrade(int equipmentId) { return EquipmentGetLevel(equipmentId) < EquipmentGetMaxLevel(equipmentId); }
    /// <summary>
    /// Returns 0 when the key is in no series.
    /// </summary>
    public static int EquipmentGetSeriesId(int key) { foreach (var item in EquipmentIds) { if (item.Value.Contains(key)) { return item.Key; } } return 0; }
    /// <summary>
    /// The equipment row's WEARER_BUILDING_TYPE gives the building type that wears it. Unknown ids
    /// return Space.
    /// </summary>
    public static EBuildingType EquipmentGetDresserType(int id) { EQUIPMENT_DATA data = null; if (DICT_EQUIPMENT.Para.TryGetValue(id, out data)) { return (EBuildingType)data.WEARER_BUILDING_TYPE; } return EBuildingType.Space; }
    /// <summary>
    /// Parses SLIDER_COLOR as an HTML color string. An equipment id missing from the table keeps
    /// white.
    /// </summary>
    public static Color EquipmentGetColor(ObjBuildingEquipmentData m_equipmentData) { Color ret = Color.white; EQUIPMENT_DATA data = null; if (DICT_EQUIPMENT.Para.TryGetValue(m_equipmentData.m_equipmentId, out data)) { ColorUtility.TryParseHtmlString(data.SLIDER_COLOR, out ret); } return ret; }
    #endregion

    #region Animation
    /// <summary> Animation播放 </summary>
    /// <param name="clip">需要播放的AnmationClip，如果为空则播放自定义的时间轴</param>
    /// <param name="reset">播放时是否重置为正数播放状态</param>
    public static void PlayAnim(this Animation anim, AnimationClip clip = null, bool reset = false, bool forcePlay = false)
    {
        if (anim == null)
        {
            return;
        }

        // The clip is replaced when the Animation has none or when a clip with a different name is
        // passed; with both null the clip stays null and Play uses no specific clip.
        if (anim.clip == null || (clip != null && anim.clip.name != clip.name))
        {
            anim.clip = clip;
        }

        // A call made while already playing does not restart unless forcePlay is set; use reset to
        // jump back to the start.
        if (!anim.isPlaying || forcePlay)
        {
            anim.Play();
        }

        if (anim.clip != null)
        {
            AnimationState animationState = anim[anim.clip.name];
            if (animationState != null)
            {
                // Speed is forced back to 1 so a clip left reversed by PlayBackAnim plays forward
                // again. Reset sets time 0 after Play has been called.
                if (animationState.speed != 1)
                {
                    animationState.speed = 1;
                }
                if (reset)
                {
                    animationState.time = 0;
                }
            }
        }

    }
    public static void PlayBackAnim(this Animation anim, AnimationClip clip = null, bool reset = false)
    {
        if (anim != null)
        {
            // The Animation must already have a clip, because its name is read here and below even
            // when clip is null.
            if (clip != null && anim.clip.name != clip.name)
            {
                anim.clip = clip;
            }
            // Speed -1 plays in reverse. With reset the time jumps to the clip's end first, so the
            // whole clip runs backward. Play is only called when nothing is playing.
            if (anim[anim.clip.name].speed != -1)
            {
                anim[anim.clip.name].speed = -1;
            }
            if (reset)
            {
                anim.AnimSetToEndValue();
            }

            if (!anim.isPlaying)
            {
                anim.Play();
            }
        }
    }

    /// <summary> 重置Animation的播放状态 </summary>
    /// <param name="anim"></param>
    public static void StopAnim(this Animation anim)
    {
        if (anim != null)
        {
            // Clears the clip time, stops, rewinds, then Sample applies the time-0 pose at once,
            // so the object shows the first frame immediately instead of its last animated pose.
            anim[anim.clip.name].time = 0;
            anim.Stop();
            anim.Rewind();
            anim.Sample();
        }
    }

    public static void StopAnim(this Animation anim, AnimationClip clip)
    {
        if (anim != null)
        {
            // Acts only when the Animation's current clip has the same name; otherwise nothing
            // happens.
            if (anim.clip != null && anim.clip.name == clip.name)
            {
                StopAnim(anim);
            }
        }
    }

    /// <summary> 设置为播放末值 </summary>
    public static void AnimSetToEndValue(this Animation anim) { if (anim != null) { anim[anim.clip.name].time = anim[anim.clip.name].length; } }
    /// <summary> 设置为播放初值 </summary>
    public static void AnimSetToStartValue(this Animation anim) { if (anim != null) { anim[anim.clip.name].time = 0; } }
    public static void RewindAnimation(this DaldanexAnimation anim, string clip)
    {
        // An empty clip name only logs an error with the object's hierarchy path; nothing is shown
        // or played.
        if (string.IsNullOrEmpty(clip))
        {
            Debugger.LogError("无法恢复Animation，AnimationClip为空 \n Transfrom = {0}", anim.transform.GetHierarchyPath());
            return;
        }
        anim.Show();
        anim.Play(DaldanexAnimation.PlayMode.Reverse, clip);
    }

    public static void PlayAnimForward(this DaldanexAnimation anim, string clip, Action callBack = null)
    {
        if (string.IsNullOrEmpty(clip))
        {
            Debugger.LogError("无法播放Animation，AnimationClip为空 \n Transfrom = {0}", anim.transform.GetHierarchyPath());
            return;
        }
        anim.Show();
        // Replaces any handler set earlier. The handler clears itself before running callBack, so
        // it fires once and a later forward play does not repeat it.
        anim.OnForwardFinished = () =>
        {
            //播放完成后才会设置
            anim.OnForwardFinished = null;
            if (callBack != null)
            {
                callBack();
            }
        };
        anim.Play(DaldanexAnimation.PlayMode.Forward, clip);
    }

    #endregion

    #region 探索相关

    /// <summary> 获取上一个AreaId </summary>
    public static int GetPreAreaId(int curAreaId)
    {
        // Linear scan for the area whose NEXT_ID points at curAreaId. It returns -1 when none
        // does, for example for the first area, and the first match in enumeration order when
        // several do.
        foreach (KeyValuePair<int, MAP_AREA_DATA> item in DICT_MAP_AREA.Para)
        {
            int nextId = item.Value.NEXT_ID;
            if (nextId == curAreaId)
            {
                return item.Key;
            }
        }
        return -1;
    }

    /// <summary> 下个荒地解锁，返回true </summary>
    public static bool PreWasteLandIsUnlock(int areaId) { foreach (BuildingData_Base item in TT2ControlCenter.Instance.m_mapData.m_buildingDatas) { if (item.m_pos.areaId == GetPreAreaId(areaId) && item.m_BUILDING_DATA.m_type == EBuildingType.Wasteland) { BuildingData_Wasteland data = item as BuildingData_Wasteland; if (data.m_obsIsLock) { return false; } } } return true; }
    #endregion
    /// <summary> 根据任务KEY获取同系列的任务 </summary>
    public enum EMissionInTheSameSeriesRes { Yes, No, Continue };
    /// <summary>
    /// Lazy caches for the mission properties below, each built on first access and never rebuilt.
    /// </summary>
    private static Dictionary<int, List<int>> m_missionIds;
    private static Dictionary<int, int> m_missionKindIds;
    private static List<int> m_missionSortTypes;
    /// <summary>
    /// Groups every continue-mission id under its KIND_ID in table enumeration order. AddItem keeps
    /// each list free of duplicates. MissionInTheSameSeries scans these lists.
    /// </summary>
    public static Dictionary<int, List<int>> MissionSeries//任务所有系列Id
    {
        get
        {
            if (m_missionIds == null)
            {
                m_missionIds = new Dictionary<int, List<int>>();
                List<int> eachList;
                foreach (var item in DICT_CONTINUE_MISSION.Para)
                {
                    eachList = null;
                    if (!m_missionIds.TryGetValue(item.Value.KIND_ID, out eachList))
                    {
                        eachList = new List<int>();
                        m_missionIds.Add(item.Value.KIND_ID, eachList);
                    }
                    eachList.AddItem(item.Key);
                }

                Debugger.Log("[wei]初始化任务列表id结束,共有{0}个任务类型");
            }
            return m_missionIds;
        }
    }
    /// <summary>
    /// Maps KIND_ID to the single mission id with a nonzero UNLOCK_TYPE. A second such mission in
    /// the same kind is logged and skipped, so the first one enumerated wins.
    /// </summary>
    public static Dictionary<int, int> MissionKindIds//新任务IdType
    {
        get
        {
            if (m_missionKindIds == null)
            {
                m_missionKindIds = new Dictionary<int, int>();
                foreach (var item in DICT_CONTINUE_MISSION.Para)
                {
                    if (item.Value.UNLOCK_TYPE != 0)
                    {
                        if (m_missionKindIds.ContainsKey(item.Value.KIND_ID))
                        {
                            Debugger.LogError("[wei]初始化任务失败,KIND_ID重复:missionId:{0},KIND_ID:{1}",item.Key, item.Value.KIND_ID);
                            continue;
                        }

                        m_missionKindIds.Add(item.Value.KIND_ID, item.Key);
                    }
                }
                Debugger.Log("[wei]初始化任务列表id结束,共有{0}个新任务类型");
            }
            return m_missionKindIds;
        }
    }
    /// <summary>
    /// All keys of the mission type table, collected once.
    /// </summary>
    public static List<int> MissionSortTypes//筛选器
    {
        get
        {
            if (m_missionSortTypes == null)
            {
                m_missionSortTypes = new List<int>();
                foreach (var item in DICT_CONTINUE_MISSION_TYPE.Para)
                {
                    m_missionSortTypes.AddItem(item.Key);
                }
            }
            return m_missionSortTypes;
        }
    }
    /// <summary>
    /// Recomputed on each access from saved missions: distinct SORT values in ascending order. For
    /// example, missions with SORT 3, 1, 3 give [1, 3].
    /// </summary>
    public static List<int> GetUnlockMissionTypes//已解锁的筛选器
    {
        get
        {
            List<int> sortTpyes = new List<int>();
            foreach (var item in Singleton<GameSaver>.Instance.Recoder.m_mission.m_missionDatas)
            {
                if (item.m_DATA != null && !sortTpyes.Contains(item.m_DATA.SORT))
                {
                    sortTpyes.Add(item.m_DATA.SORT);
                }
            }
            sortTpyes.Sort((x, y) => { return x.CompareTo(y); });
            return sortTpyes;
        }
    }
    /// <summary>
    /// Returns Yes for equal ids. Otherwise each series is scanned: Yes when both ids are in it, in
    /// either order; No as soon as a series holds only one of them; Continue when neither id
    /// appears anywhere. For example, with the series [1, 2, 3], (3, 1) is Yes, and (1, 9) is No
    /// when 9 is elsewhere.
    /// </summary>
    public static EMissionInTheSameSeriesRes MissionInTheSameSeries(int id1, int id2)
    {
        if (id1 == id2) { return EMissionInTheSameSeriesRes.Yes; }
        bool seenId1 = false, seenId2 = false;
        foreach (var item in MissionSeries)
        {
            seenId1 = false;
            seenId2 = false;
            foreach (var seriesMissionId in item.Value)
            {
                if (seriesMissionId == id1)
                { seenId1 = true; }
                else if (seriesMissionId == id2)
                { seenId2 = true; }

                // Because of the else-if, seenId2 is only set on elements that are not id1, and a
                // match requires id1 to have been seen already.
                if (seenId1)
                {
                    if (seenId2) { return EMissionInTheSameSeriesRes.Yes; }
                }
            }
            // The first series containing either id decides the answer, so ids in different series
            // give No without looking further.
            if (seenId1 || seenId2) { return EMissionInTheSameSeriesRes.No; }
        }
        return EMissionInTheSameSeriesRes.Continue;

    }
    /// <summary> 是否是系列任务的最后一个 </summary>
    /// <param name="missionId"></param>
    /// <returns></returns>
    public static bool MissionIsFinally(int missionId)
    {
        CONTINUE_MISSION_DATA data = null;
        // A mission is last in its series when NEXT_ID is 0. Ids missing from the table give
        // false.
        return DICT_CONTINUE_MISSION.Para.TryGetValue(missionId, out data) && data.NEXT_ID == 0;
    }

    /// <summary>
    /// Returns false only for a null or empty t; it returns true even when every item was already
    /// present.
    /// </summary>
    public static bool AddItem(this List<int> list, List<int> t)
    {
        if (t == null || t.Count <= 0)
        {
            return false;
        }
        foreach (var item in t)
        {
            AddItem(list, item);
        }
        return true;
    }
    /// <summary>
    /// Keeps the list free of duplicates: t is appended only when absent, and true means it was
    /// added. A null list returns false.
    /// </summary>
    public static bool AddItem(this List<int> list, int t)
    {
        if (list != null && !list.Contains(t))
        {
            list.Add(t);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns null for a null or empty list or a count of 0. When count is at least the list size,
    /// it returns the same list instance, not a copy. Otherwise it draws from a copy, so the
    /// caller's list is not changed, and the result is in draw order.
    /// </summary>
    public static List<T> GetRandomList<T>(this List<T> list, int count) where T : struct
    {
        if (list == null || list.Count == 0 || count == 0)
        {
            return null;
        }
        else if (list.Count <= count)
        {
            return list;
        }
        else
        {
            List<T> temp = new List<T>();
            foreach (var item in list)
            {
                temp.Add(item);
            }

            List<T> ret = new List<T>();

            for (int index = 0; index < count; index++)
            {
                var idx = temp[UnityEngine.Random.Range(0, temp.Count)];
                if (!ret.Contains(idx))
                {
                    ret.Add(idx);
                    temp.Remove(idx);
                }
            }
            return ret;
        }
    }

    #region Itemcard
    /// <summary> 获取多个卡可以合成 </summary>
    public static List<ItemCardExcelData> ItemCardDatas { get { if (m_itemCardDatas == null) { m_itemCardDatas = new List<ItemCardExcelData>(); ItemCardExcelData itemCardData; ItemCardExcelData eachData; foreach (var item in DICT_ITEMS_CARD.Para) { itemCardData = m_itemCardDatas.Find(x => x.m_itemCardKindId == item.Value.KIND_ID); if (itemCardData == null) { eachData = new ItemCardExcelData(); eachData.m_itemId = item.Value.ITEM_ID; eachData.m_itemCardKindId = item.Value.KIND_ID; eachData.m_itemCardIds = new List<int>(); eachData.m_upgradeCardId = item.Value.UPGRADE_CARD_ID; itemCardData = eachData; m_itemCardDatas.Add(itemCardData); } itemCardData.m_itemCardIds.AddItem(item.Key); } } return m_itemCardDatas; } }
    /// <summary>
    /// Cache behind ItemCardDatas, one entry per KIND_ID. The first card row seen for a kind sets
    /// m_itemId and m_upgradeCardId; later rows only append card ids. The max-level and next-card
    /// methods treat the position in m_itemCardIds as the level order.
    /// </summary>
    private static List<ItemCardExcelData> m_itemCardDatas;
    /// <summary>
    /// Each of these Find calls returns the first entry that matches, or null.
    /// </summary>
    public static ItemCardExcelData ItemCardGetDataByItemId(int itemId) { return ItemCardDatas.Find(x => x.m_itemId == itemId); }
    public static ItemCardExcelData ItemCardGetDataByKindId(int kindId) { return ItemCardDatas.Find(x => x.m_itemCardKindId == kindId); }
    public static ItemCardExcelData ItemCardGetDataByCardId(int cardId) { return ItemCardDatas.Find(x => x.m_itemCardIds.Contains(cardId)); }
    public static ItemCardExcelData ItemCardGetDataByUpgradeCardId(int upgradeCardId) { return ItemCardDatas.Find(x => x.m_upgradeCardId == upgradeCardId); }
    /// <summary>
    /// Returns 0 when the card belongs to no kind.
    /// </summary>
    public static int ItemCardGetKindId(int cardId) { ItemCardExcelData data = ItemCardGetDataByCardId(cardId); return data == null ? 0 : data.m_itemCardKindId; }
    /// <summary>
    /// Returns 0 when the card belongs to no kind.
    /// </summary>
    public static int ItemCardGetItemId(int cardId) { ItemCardExcelData data = ItemCardGetDataByCardId(cardId); return data == null ? 0 : data.m_itemId; }
    /// <summary>
    /// Reads LEVEL straight from the card row, and -1 when the card is unknown.
    /// </summary>
    public static int ItemCardGetLevel(int cardId) { ITEMS_CARD_DATA data = null; return DICT_ITEMS_CARD.Para.TryGetValue(cardId, out data) ? data.LEVEL : -1; }
    /// <summary> 卡牌最大等级 </summary>
    public static int ItemCardGetMaxLevel(int cardId) { ItemCardExcelData data = ItemCardGetDataByCardId(cardId); return data == null ? 0 : data.m_itemCardIds.Count; }
    /// <summary>
    /// Takes the next id in the kind's list. For example, with [301, 302, 303] at levels 1 to 3,
    /// 302 gives 303 and 303 gives -1 because it is at max level. An unknown card also gives -1.
    /// </summary>
    public static int ItemCardGetNextLevelCardId(int cardId) { if (ItemCardIsMaxLevel(cardId)) { return -1; } ItemCardExcelData data = ItemCardGetDataByCardId(cardId); return data == null ? -1 : data.m_itemCardIds[data.m_itemCardIds.IndexOf(cardId) + 1]; }
    /// <summary> 物品卡是否满级 </summary>
    public static bool ItemCardIsMaxLevel(int cardId) { return ItemCardGetLevel(cardId) >= ItemCardGetMaxLevel(cardId); }
    /// <summary> 物品卡该物品的商人卖出价格 </summary>
    public static double ItemCardBusinessmanSellPrice(int itemId)
    {
        // The price comes from the card the player owns for this item in the saved bag, so it
        // follows that card's level. It is 0 when no card is owned or its row is missing.
        var cardData = Singleton<GameSaver>.Instance.Recoder.m_bag.m_itemCardMgr.GetItemCardByItemId(itemId);
        if (cardData != null)
        {
            ITEMS_CARD_DATA data = null;
            if (DICT_ITEMS_CARD.Para.TryGetValue(cardData.m_cardId, out data))
            {
                return data.BUSINESS_SELL_PRICE;
            }
        }
        return 0;
    }
    #endregion
    /// <summary>
    /// 更换物体整个树的材质球
    /// </summary>
    /// <param name="obj">更换对象</param>
    /// <param name="mat">新材质球</param>
    /// <returns>替代掉的老旧材质球 </returns>
    public static Material ChangeMaterial(this GameObject obj, Material mat)
    {
        // Replaces only material slot 0 of every MeshRenderer and SkinnedMeshRenderer found. The
        // returned material is the one taken from the last renderer processed, or null when there
        // are none. Renderer.materials yields per-renderer instances, so that returned material is
        // an instance, not the shared asset.
        if (obj == null)
            return null;
        Material oldMaterial = null;
        MeshRenderer[] meshRenderers = obj.GetComponentsInChildren<MeshRenderer>();
        foreach (var item in meshRenderers)
        {
            var mats = item.materials;
            oldMaterial = mats[0];
            mats[0] = mat;
            item.materials = mats;
        }

        SkinnedMeshRenderer[] skinnedMeshRenderers = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var item in skinnedMeshRenderers)
        {
            var mats = item.materials;
            oldMaterial = mats[0];
            mats[0] = mat;
            item.materials = mats;
        }

        return oldMaterial;
    }

    public static void SetInterface(this Button btn, bool canInter)
    {
        // Assigns only when the interactable state differs.
        if (btn != null && btn.interactable != canInter)
        {
            btn.interactable = canInter;
        }
    }

    #region 排列组合

    /// <summary>
    /// Each permutation row is listed under every series in its BUILDING_SERIES_ID, so one row can
    /// appear in several entries. Entries follow the order in which each series first appears.
    /// </summary>
    public static List<PermutationExcelData> Permutations//组合可行性
    {
        get
        {
            if (m_permutations == null)
            {
                m_permutations = new List<PermutationExcelData>();
                PermutationExcelData pdata;
                foreach (var item in DICT_PERMUTATION.Para)
                {
                    foreach (var series in item.Value.BUILDING_SERIES_ID)
                    {
                        pdata = m_permutations.Find(x => x.m_seriesId == series);
                        if (pdata == null)
                        {
                            pdata = new PermutationExcelData(series);
                            m_permutations.Add(pdata);
                        }
                        pdata.m_DATAs.Add(item.Value);
                    }
                }
            }
            return m_permutations;
        }
    }
    private static List<PermutationExcelData> m_permutations;
    /// <summary>
    /// Returns null when no permutation uses the series.
    /// </summary>
    public static PermutationExcelData PermutationGetData(int seriesId) { return Permutations.Find(x => x.m_seriesId == seriesId); }

    /// <summary> 两个组合是否相同,不局限于格子 </summary>
    public static bool BuildingIdsEqualsBuildingIds(List<BuildingData_Base> buildings1, List<BuildingData_Base> buildings2)
    {
        // Requires equal counts, and for each building in the first list some building in the
        // second at the same cell with the same prefab id. List order does not matter. A null list
        // gives false.
        if (buildings1 == null || buildings2 == null || buildings1.Count != buildings2.Count) { return false; }
        foreach (var item in buildings1)
        {
            if (!buildings2.Exists(x => x.m_pos.EqualsPos(item.m_pos) && x.m_BUILDING_DATA.m_prefabId == item.m_BUILDING_DATA.m_prefabId))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>  两个组合是否相同，不局限于格子 </summary>
    public static bool BuildingIdsEqualsCombinationIds(List<int> typeIds, List<BuildingData_Base> buildings)
    {
        // Compares a multiset of series ids against the buildings' series, ignoring positions. For
        // example, typeIds [5, 5, 7] against buildings of series [5, 7, 5] gives counts {5:2,
        // 7:1}, so true; [5, 7, 7] gives false. Fewer than two type ids always give false.
        if (typeIds.Count <= 1 || buildings == null || typeIds.Count != buildings.Count) { return false; }
        Dictionary<int, int> dict = new Dictionary<int, int>();
        foreach (var item in typeIds)
        {
            if (!dict.ContainsKey(item))
            {
                dict.Add(item, 0);
            }
            dict[item]++;//统计出 typeIds 的<typeId,typeIds包含的个数>
        }
        foreach (var keyvalue in dict)
        {
            //typeId为key的建筑,在buildings中的个数是否与key相等
            if (buildings.FindAll(x => x.m_BUILDING_DATA.m_seriesId == keyvalue.Key).Count != keyvalue.Value)
            {
                return false;
            }
        }
        return true;//个数都相等
    }
    #endregion

    #region 合成新地块
    /// <summary> 地块是否被完全被占用 </summary>      
    public static bool IsMapFull()
    {
        // Used grid cells over city area, as a percentage; for example 90 of 90 is 100, so full.
        // The division is in float, so zero area with used cells gives infinity (full) and 0/0
        // gives NaN (not full).
        float percent = (float)TT2ControlCenter.Instance.m_mapData.m_useGrid / TT2ControlCenter.Instance.m_mapData.m_cityArea * 100f;
        return percent >= 100f;
    }

    /// <summary> 获取可以用来组合的建筑 prefabID (3个同样prefabID的所在下角标的值) </summary>
    public static int GetCanCombinationBuildingPrefabID(List<int> expectPrefabIDs = null)
    {
        // Returns the first combinable prefab id that appears at least three times on the map and
        // is not in expectPrefabIDs, or 0 when none does. Passing earlier results back in
        // expectPrefabIDs gives the next candidate; a null argument is replaced locally and never
        // written back.
        if (expectPrefabIDs == null) { expectPrefabIDs = new List<int>(); }
        foreach (BuildingData_Base building in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            if (!expectPrefabIDs.Contains(building.m_BUILDING_DATA.m_prefabId) && building.m_BUILDING_DATA.m_canCombination)
            {
                if (TT2ControlCenter.Instance.m_mapData.m_buildingDatas.FindAll(x => x.m_BUILDING_DATA.m_prefabId == building.m_BUILDING_DATA.m_prefabId).Count >= 3)
                {
                    return building.m_BUILDING_DATA.m_prefabId;
                }
            }
        }
        return 0;
    }

    /// <summary> 获取随机地域有高级建筑的概率 </summary>
    public static float GetHighLevelRandomBuildingProbability(int buildingLevel)
    {
        // Levels 2 to 6 read VALUE2 of constants 20003 to 20007 as a percentage and return it as a
        // fraction, for example 15 becomes 0.15. Any other level gives 0.
        float probability = 0.0f;
        switch (buildingLevel)
        {
            case 2:
                probability = DICT_SERVER_CONSTANT.Para[20003].VALUE2;
                break;
            case 3:
                probability = DICT_SERVER_CONSTANT.Para[20004].VALUE2;
                break;
            case 4:
                probability = DICT_SERVER_CONSTANT.Para[20005].VALUE2;
                break;
            case 5:
                probability = DICT_SERVER_CONSTANT.Para[20006].VALUE2;
                break;
            case 6:
                probability = DICT_SERVER_CONSTANT.Para[20007].VALUE2;
                break;
            default:
                break;
        }
        return probability / 100;
    }
    #endregion
    #endregion
}
