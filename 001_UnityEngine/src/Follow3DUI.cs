#region 需求点
/*
 * 1.UI随3D
 */
#endregion

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理所有跟随3D物体的ui
/// </summary>
public class Follow3DUI : UIBase, IInitSelf
{
    /// <summary>
    /// Maps each event type this UI listens to onto its handler. Every handler in this class
    /// returns true after it runs.
    /// </summary>
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
           {
               new SysEventData(EEventType.UIItemFly,UIAddItem),
               new SysEventData(EEventType.UIReduceItem, this.ReduceItem),
               new SysEventData(EEventType.CreateSign,CreateSign),
               new SysEventData(EEventType.DestroySign,DestroySign),
               new SysEventData(EEventType.ClickSign,ClickSign),
               new SysEventData(EEventType.UpdateBuildingHeadIcon,UpdateBuildingHeadIcon)
           };
    }
    #region 字段
    /// <summary>
    /// ui往上飞物品的时间间隔
    /// </summary>
    public Vector2 m_uiItemFlyRandomTime = new Vector2(0, 0.3f);
    /// <summary>
    /// 添加道具的父对象
    /// </summary>
    public Transform m_addItemParent;
    /// <summary>
    /// 减少道具的父对象
    /// </summary>
    public RectTransform m_reduceItemParent;
    /// <summary>
    /// 飞向ui的粒子父对象
    /// </summary>
    public Transform m_uiItemFlyParent;
    /// <summary>
    /// 飞向ui的粒子预制物
    /// </summary>
    public UIItemFly m_uiItemFlyPrefab_gold;
    /// <summary>
    /// 金币飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_gold;
    /// <summary>
    /// 水晶飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_cry;
    /// <summary>
    /// 钞票飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_bag;
    /// <summary>
    /// 公文包飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_berifcase;
    /// <summary>
    /// 经验飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_exp;
    /// <summary>
    /// 打工人飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_people;
    /// <summary>
    /// 打工职业飞向的目标
    /// </summary>
    public UIItemFlyTarget m_uiItemFlyTarget_job;
    /// <summary>
    /// 失去道具的预制物
    /// </summary>
    public UIReduceItem m_reduceItemPrefab;
    /// <summary>
    /// 点选的格子
    /// </summary>
    public BuildingData_Base m_currentSelect;

    //--------------bubble----------------

    /// <summary>
    /// bubble气泡按钮的父对象
    /// </summary>
    public Transform m_bubbleIconParent_Canvas;
    /// <summary>
    /// bubble气泡按钮的父对象
    /// </summary>
    public Transform m_bubbleIconParent_Factory;
    /// <summary>
    /// bubble气泡按钮的父对象
    /// </summary>
    public Transform m_bubbleIconParent_OtherBuilding;
    /// <summary>
    /// 所有建筑物气泡预制体,没解锁
    /// </summary>
    public UIBuildingHeadIcon_Resources m_buildingHeadIconPrefab_res;
    /// <summary>
    /// 所有建筑物气泡预制体,技能
    /// </summary>
    public UIBuildingHeadIcon_Skill m_buildingHeadIconPrefab_skill;
    /// <summary>
    /// 所有建筑物气泡预制体,已解锁
    /// </summary>
    public UIBuildingHeadIcon_House m_buildingHeadIconPrefab_house;

    /// <summary>
    /// 所有建筑物气泡预制体,阻碍建筑
    /// </summary>
    public UIBuildingHeadIcon_Obstacle m_buildingHeadIconPrefab_obs;

    /// <summary>
    /// 气泡预制物的父
    /// </summary>
    private List<UIBuildingHeadIcon> m_buildingIcons = new List<UIBuildingHeadIcon>();

    public CanvasGroup m_bubbleIconParentCanvasGroup;
    /// <summary>
    /// Animation for the bubble icon parent. HideAllIcon plays it with PlayAnim and ShowAllIcon
    /// with PlayBackAnim, so all bubble icons are hidden or shown as one group.
    /// </summary>
    public Animation m_bubbleIconParentAnim;


    #region wasteland

    /// <summary>
    /// 荒地图标的父对象
    /// </summary>
    public Transform m_wastelandIconParent;
    /// <summary>
    /// Animation for the wasteland icon parent, driven by HideWasteIconHeadIcon and
    /// ShowWasteIconHeadIcon in the same way that m_bubbleIconParentAnim drives the bubble icons.
    /// </summary>
    public Animation m_wastelandIconParentAnim;
    /// <summary>
    /// 荒地预制体
    /// </summary>
    public UIBuildingHeadIcon_UnlockWasteland m_unlockWastelandPrefab;
    /// <summary>
    /// 避免反复更新的
    /// </summary>
    private List<UIBuildingHeadIcon_UnlockWasteland> m_unlockWastelandItems = new List<UIBuildingHeadIcon_UnlockWasteland>();

    #endregion

    #region combinationCount

    /// <summary>
    /// bubble气泡按钮的父对象,连击数
    /// </summary>
    public Transform m_combinationCountTf;
    /// <summary>
    /// 连击数预制体
    /// </summary>
    public UICombinationCount m_combinationCountPrefab;
    /// <summary>
    /// 连击数预制物
    /// </summary>
    private List<UICombinationCount> m_combinations = new List<UICombinationCount>();

    #endregion

    #region peopleSign

    /// <summary>
    /// 小人举牌预制体
    /// </summary>
    public PeopleSign m_peopleSignPrefab;
    /// <summary>
    /// 小人举牌预制物
    /// </summary>
    private List<PeopleSign> m_signs = new List<PeopleSign>();
    /// <summary>
    /// 小人举牌道具
    /// </summary>
    public List<PeopleSignContent> m_signContents = new List<PeopleSignContent>();

    #endregion

    /// <summary>
    /// 所有银行icon的父级
    /// </summary>
    public RectTransform m_parent;
    /// <summary>
    /// 当前移动的建筑气泡
    /// </summary>
    private UIBuildingHeadIcon m_moveIcon;
    /// <summary>
    /// Combination counter of the building being moved. StartMove hides it and EndMove shows it
    /// again and clears this reference, just as it does for m_moveIcon.
    /// </summary>
    private UICombinationCount m_moveCount;

    /// <summary>
    /// 选中一个地方会出发的一些ui显示
    /// </summary>
    /// <param name="res"></param>
    public void SelectBuilding(ClickBuildingRes res)
    {
        // A null result leaves the current selection and every icon state unchanged.
        if (res == null)
            return;
        if (m_currentSelect != null)
        {
            m_currentSelect = null;
        }
        // m_select may be null, in which case the loop below returns every icon to the normal
        // state.
        m_currentSelect = res.m_select;
        // Drops icons whose GameObjects were destroyed. Unity's overloaded == makes a destroyed
        // object compare equal to null, so SwitchState is never called on a dead icon.
        m_buildingIcons.RemoveAll(x => x == null);
        foreach (var i in m_buildingIcons)
        {
            if (m_currentSelect != null)
            {
                // The icon standing on the selected cell becomes selected.
                if (TT2Helper.EqualsPos(m_currentSelect.m_pos, i.m_buildingData.m_pos))
                {
                    i.SwitchState(EBuildingHeadIconState.select);
                }
                else if (res.m_selectRange.Exists(x => x != null && TT2Helper.EqualsPos(x.m_pos, i.m_buildingData.m_pos)) && i.BeInfulenced(m_currentSelect))
                {
                    // Icons whose cell lies in res.m_selectRange and whose BeInfulenced check
                    // passes for the selection become influenced. Every other icon keeps its
                    // current state, which is why ReselectBuilding resets all icons first.
                    i.SwitchState(EBuildingHeadIconState.influenced, m_currentSelect);
                }
            }
            else
            {
                i.SwitchState(EBuildingHeadIconState.normal);
            }
        }
    }

    /// <summary>
    /// Resets every icon to normal before selecting. SelectBuilding on its own only changes icons
    /// on the selected cell or in its range, so without this reset, select or influenced states
    /// from the previous selection would remain elsewhere.
    /// </summary>
    public void ReselectBuilding(ClickBuildingRes res)
    {
        CancelSelectBuilding();
        SelectBuilding(res);
    }
    /// <summary>
    /// 取消点击选中的物品
    /// </summary>
    public void CancelSelectBuilding()
    {
        // Clears the selection, then returns every icon that is still alive to the normal state.
        m_currentSelect = null;
        m_buildingIcons.RemoveAll(x => x == null);
        foreach (var i in m_buildingIcons)
        {
            i.SwitchState(EBuildingHeadIconState.normal);
        }
    }

    /// <summary>
    /// 开始移动建筑
    /// </summary>
    public void StartMove(BuildingData_Base building)
    {
        // A null building leaves m_moveIcon and m_moveCount as they were.
        if (building != null)
        {
            // Both lookups match by cell position. The hidden objects are stored so that EndMove
            // can show them again.
            m_moveIcon = m_buildingIcons.Find(x => TT2Helper.EqualsPos(x.m_buildingData.m_pos, building.m_pos));
            if (m_moveIcon)
            {
                m_moveIcon.gameObject.SetGameObjectActive(false);
            }
            m_moveCount = m_combinations.Find(x => TT2Helper.EqualsPos(x.m_buildingObj.m_buildingData.m_pos, building.m_pos));
            if (m_moveCount)
            {
                m_moveCount.gameObject.SetGameObjectActive(false);
            }
        }
    }

    /// <summary>
    /// 结束移动建筑
    /// </summary>
    public void EndMove()
    {
        // With no prior StartMove both references are null, so nothing happens.
        if (m_moveIcon)
        {
            m_moveIcon.gameObject.SetGameObjectActive(true);
            m_moveIcon = null;
        }
        if (m_moveCount)
        {
            m_moveCount.gameObject.SetGameObjectActive(true);
            m_moveCount = null;
        }
    }

    /// <summary>
    /// 减少道具
    /// </summary>
    bool ReduceItem(IEvent evt)
    {
        ReduceItem_HandlerEventArgs args = evt as ReduceItem_HandlerEventArgs;
        // Only a positive count produces a display. The count in the event's item is rewritten as
        // a negative, so 5 becomes -5 and the spawned UIReduceItem shows a loss. A count of zero
        // or below spawns nothing.
        if (args.m_item.m_count > 0)
        {
            args.m_item.m_count = -System.Math.Abs(args.m_item.m_count);
            UIReduceItem item = GameObject.Instantiate(m_reduceItemPrefab, m_reduceItemParent);
            if (item != null)
            {
                // A cell position takes priority over a RectTransform. If neither is set, the item
                // is still spawned but receives no data.
                if (args.m_pos != null)
                {
                    item.SetData(args.m_pos, args.m_item);
                }
                else if (args.m_rectTransform != null)
                {
                    item.Set2DData(args.m_rectTransform, args.m_item);
                }
            }
        }
        return true;
    }

    private bool UpdateBuildingHeadIcon(IEvent args)
    {
        UpdateBuildingHeadIcon_HandlerEventArgs tmpArgs = args as UpdateBuildingHeadIcon_HandlerEventArgs;
        // Passes the building data from the event straight to UpdateIcon.
        UpdateIcon(tmpArgs.m_bd);
        return true;
    }

    public void UpdateIcon(BuildingData_Base data)
    {
        if (data == null)
            return;

        #region wasteland building
        // The wasteland unlock icon is refreshed first, independently of the head icon logic
        // below.
        UpdateWasteLandIcon(data);

        #endregion

        #region building
        m_buildingIcons.RemoveAll(x => x == null);
        // Finds the head icon by cell position only, so at most the first icon on that cell is
        // considered.
        UIBuildingHeadIcon item = m_buildingIcons.Find(x => TT2Helper.EqualsPos(x.m_buildingData.m_pos, data.m_pos));//查看是否有同类型的工厂
        if (item)
        {
            // Data that is no longer useful loses its icon, and no new icon is created for it.
            if (data.m_useful == false)
            {
                m_buildingIcons.Remove(item);
                GameObject.Destroy(item.gameObject);
                return;
            }
            else if (item.m_buildingData.m_BUILDING_DATA.m_type != data.m_BUILDING_DATA.m_type || item.m_buildingData.m_BUILDING_DATA.m_prefabId != data.m_BUILDING_DATA.m_prefabId)
            {
                // If the building on the cell changed type or prefab id, the old icon is destroyed
                // and execution falls through to build a new icon of the right kind.
                m_buildingIcons.Remove(item);
                GameObject.Destroy(item.gameObject);
            }
            else
            {
                // Same type and same prefab: the existing icon is refreshed in place and kept.
                item.NormalUpdateInfo();
                return;
            }
        }


        // Types not handled below, and handled cases whose condition fails, leave prefab null, so
        // no icon is made. The default parent is the one used for wasteland and house icons.
        UIBuildingHeadIcon prefab = null;
        Transform parent = m_bubbleIconParent_OtherBuilding;
        switch (data.m_BUILDING_DATA.m_type)
        {
            case EBuildingType.Factory:
                prefab = m_buildingHeadIconPrefab_res;
                parent = m_bubbleIconParent_Factory;
                break;
            case EBuildingType.Skill:
                var tmp_skill = data as BuildingData_Skill;
                // Skill icons appear only while the building is repairable or in a state other
                // than Finish and Lock.
                if (tmp_skill != null && (tmp_skill.CanRepair || (tmp_skill.m_stateMgr.State != ESkillBuildingState.Finish && tmp_skill.m_stateMgr.State != ESkillBuildingState.Lock)))
                {
                    prefab = m_buildingHeadIconPrefab_skill;
                    parent = m_bubbleIconParent_Factory;
                }
                break;
            case EBuildingType.Wasteland:
                var tmp_wall = data as BuildingData_Wasteland;
                // An obstacle icon is built only once the obstacle is no longer locked. A locked
                // wasteland is instead handled by UpdateWasteLandIcon's unlock icon.
                if (tmp_wall != null && !tmp_wall.m_obsIsLock)
                {
                    prefab = m_buildingHeadIconPrefab_obs;
                }
                break;
            case EBuildingType.House:
                prefab = m_buildingHeadIconPrefab_house;
                break;
        }
        if (prefab != null)
        {
            // New icons are registered in m_buildingIcons so that selection, moving, GetIcon and
            // item flights can find them by cell.
            item = GameObject.Instantiate(prefab, parent);
            item.SetData(data);
            m_buildingIcons.Add(item);
        }
        #endregion
    }

    /// <summary>
    /// Removes the head icon at pos, if one exists. Wasteland icons and combination counters on
    /// that cell are left alone.
    /// </summary>
    public void DestroyIcon(CellPosition pos)
    {
        UIBuildingHeadIcon item = m_buildingIcons.Find(x => TT2Helper.EqualsPos(x.m_buildingData.m_pos, pos));//查看是否有同类型的工厂
        if (item)
        {
            m_buildingIcons.Remove(item);
            GameObject.Destroy(item.gameObject);
        }
    }

    /// <summary>
    /// 查看是否需要更新连击
    /// </summary>
    /// <param name="obj"></param>
    public void UpdateCombinationCount(BuildingObj_Base obj)
    {
        if (obj == null)
            return;
        // Counts below 3 show no counter, and any counter on the cell is destroyed. Creation
        // further down needs a count above 3, so at exactly 3 a counter already bound to the same
        // object is kept but no new one is made.
        if (obj.m_buildingData.m_lastCombinationCount < 3)//小于3则不显示
        {
            var tmp = m_combinations.Find(x => TT2Helper.EqualsPos(x.m_buildingObj.m_buildingData.m_pos, obj.m_buildingData.m_pos));
            if (tmp)
            {
                m_combinations.Remove(tmp);
                GameObject.Destroy(tmp.gameObject);
                tmp = null;
            }
            return;
        }
        var item = m_combinations.Find(x => TT2Helper.EqualsPos(x.m_buildingObj.m_buildingData.m_pos, obj.m_buildingData.m_pos));//查看是否有同类型的工厂
        // A counter already bound to this very object is kept as it is. A counter on the same cell
        // that is tied to another object is replaced.
        if (item != null && item.m_buildingObj == obj)
            return;
        if (item != null)
        {
            m_combinations.Remove(item);
            GameObject.Destroy(item.gameObject);
            item = null;
        }
        // Requires the object's m_combinateCountTf and a count of 4 or more.
        if (obj.m_combinateCountTf && obj.m_buildingData.m_lastCombinationCount > 3)
        {
            item = GameObject.Instantiate(m_combinationCountPrefab, m_combinationCountTf);
            item.SetData(obj);
            m_combinations.Add(item);
        }
    }

    bool ClickSign(IEvent evt)
    {
        ClickSign_HandlerEventArgs args = evt as ClickSign_HandlerEventArgs;
        if (args == null)
            return true;
        if (args.m_peopleData != null)
        {
            // Signs are matched by the person's m_gameId. If there is no match, the click does
            // nothing.
            PeopleSign sign = m_signs.Find(x => x.m_peopleData.m_gameId == args.m_peopleData.m_gameId);
            if (sign != null)
            {
                sign.ClickSign();
            }
        }
        return true;
    }

    bool DestroySign(IEvent args)
    {
        DestroySign_HandlerEventArgs tmpArgs = (DestroySign_HandlerEventArgs)args;
        // Matches by m_gameId, like ClickSign. Only the first matching sign is removed and
        // destroyed.
        var sign = m_signs.Find(x => x.m_peopleData.m_gameId == tmpArgs.m_peopleData.m_gameId);
        if (sign != null)
        {
            m_signs.Remove(sign);
            GameObject.Destroy(sign.gameObject);
        }
        return true;
    }

    bool CreateSign(IEvent args)
    {
        CreateSign_HandlerEventArgs tmpArgs = (CreateSign_HandlerEventArgs)args;

        //概率
        float maxPro = 0;
        // Weighted pick. InitSelf builds m_signContents as consecutive [start, end) ranges, so the
        // largest end is the total weight. Example: weights 10 and 30 give [0,10) and [10,40);
        // maxPro is 40, and a roll of 25 picks the second entry.
        foreach (var i in m_signContents)
        {
            if (i.m_endProbability > maxPro)
                maxPro = i.m_endProbability;
        }
        float random = UnityEngine.Random.Range(0, maxPro);
        PeopleSignContent content = null;
        foreach (var i in m_signContents)
        {
            if (random >= i.m_startProbability && random < i.m_endProbability)
            {
                content = i;
                break;
            }
        }
        // With an empty list maxPro stays 0, the roll is 0 and no range matches, so this error
        // path returns without creating a sign.
        if (content == null)
        {
            Debugger.LogError("[dev]小人举牌内容为空");
            return true;
        }

        //具体数据
        int itemId = content.m_itemId;//PEOPLE_SIGN_DATA
        // A count of zero or below aborts with an error log, so no sign is created.
        double count = Formula.GetPeopleSignItemCount(itemId);

        if (count <= 0)
        {
            Debugger.LogError("[dev]小人举牌道具数量为0");
            return true;
        }

        // The sign is parented under m_addItemParent and tracked in m_signs, so ClickSign,
        // DestroySign and DelayItemFly can find it later.
        PeopleSign sign = GameObject.Instantiate(m_peopleSignPrefab, m_addItemParent);
        m_signs.Add(sign);
        sign.SetData(tmpArgs.m_peopleData, itemId, count, tmpArgs.m_targetPosition, tmpArgs.m_posOffset);
        return true;
    }

    private bool UIAddItem(IEvent args)
    {
        UIItemFly_HandlerEventArgs tmpArgs = (UIItemFly_HandlerEventArgs)args;

        // A null item or a count of zero or below starts no flight.
        if (tmpArgs.itemData != null && tmpArgs.itemData.m_count > 0)
        {
            // The coroutine runs on this MonoBehaviour, so deactivating or destroying this
            // GameObject stops any pending flights.
            StartCoroutine(DelayItemFly(tmpArgs));
        }
        return true;
    }

    IEnumerator DelayItemFly(UIItemFly_HandlerEventArgs args)
    {
        // The delay is drawn between the x and y of m_uiItemFlyRandomTime, which defaults to 0 to
        // 0.3 seconds, so several items triggered together do not start at the same moment.
        float rand = UnityEngine.Random.Range(m_uiItemFlyRandomTime.x, m_uiItemFlyRandomTime.y);
        yield return new WaitForSeconds(rand);

        UIItemFlyTarget target = null;//飞到哪里
        Vector2 pos = Vector2.zero;//起始位置
        switch (args.m_addItemType)
        {
            case EAddItemType.building:
            case EAddItemType.job:
                // World-space sources are converted into a position under m_uiItemFlyParent.
                pos = TT2Helper.Transform3DToUIPosition(m_uiItemFlyParent.gameObject, args.m_pos);//物品当前位置
                break;
            case EAddItemType.headIcon:
            case EAddItemType.people:
                {
                    // Head-icon and people sources start from the icon sprite on the matching
                    // building cell. If no icon matches, pos stays Vector2.zero.
                    foreach (var i in m_buildingIcons)
                    {
                        if (i && i.m_icon && TT2Helper.EqualsPos(i.m_buildingData.m_pos, args.m_buildingData.m_pos))
                        {
                            pos = i.m_icon.transform.position;
                            break;
                        }
                    }
                }
                break;
            case EAddItemType.peopleSign:
                {
                    foreach (var i in m_signs)
                    {
                        // Sign sources match the sign whose person's home cell equals
                        // args.m_buildingData's cell. The flight starts from the sign's click
                        // effect position if one is set, and otherwise stays at Vector2.zero.
                        if (i && TT2Helper.EqualsPos(i.m_peopleData.m_homeCell.m_pos, args.m_buildingData.m_pos))
                        {
                            if (i.m_clickFxPosition)
                                pos = i.m_clickFxPosition.position;
                            break;
                        }
                    }
                }
                break;
            case EAddItemType.ui:
                // UI sources already give a UI position, so it is used unchanged.
                pos = args.m_pos;
                break;
        }
        // Gold keeps this default color. Every other branch below overrides it.
        var tmpColor = EItemFlyColor.gold;
        EItemId idType = TT2Helper.GetItemIdType(args.itemData.m_id);
        switch (idType)
        {
            case EItemId.bag:
                target = m_uiItemFlyTarget_bag;
                tmpColor = EItemFlyColor.white;
                break;
            case EItemId.briefcase1:
                target = m_uiItemFlyTarget_berifcase;
                tmpColor = EItemFlyColor.white;
                break;
            case EItemId.gold:
                target = m_uiItemFlyTarget_gold;
                break;
            case EItemId.crystal:
                target = m_uiItemFlyTarget_cry;
                tmpColor = EItemFlyColor.blue;
                break;
            case EItemId.exp:
                target = m_uiItemFlyTarget_exp;
                tmpColor = EItemFlyColor.exp;
                break;
            default:
                // Unlisted item ids fly white: to the job target for a job source, to the people
                // target for a people source, and to the bag target otherwise.
                if (args.m_addItemType == EAddItemType.job)
                {
                    target = m_uiItemFlyTarget_job;
                }
                else if (args.m_addItemType == EAddItemType.people)
                {
                    target = m_uiItemFlyTarget_people;
                }
                else
                {
                    target = m_uiItemFlyTarget_bag;
                }
                tmpColor = EItemFlyColor.white;
                break;
        }
        // One prefab serves every item kind; only the color, start and target differ. The callback
        // given to Init plays the target's animation.
        UIItemFly itemFlyEffect = GameObject.Instantiate(m_uiItemFlyPrefab_gold, m_uiItemFlyParent);
        Vector3 targetPosition = target.GetPosition();
        itemFlyEffect.Init(args.itemData, pos, targetPosition, tmpColor, () => target.PlayAnim());
    }

    #endregion

    #region 初始化

    public void InitSelf()
    {
        // Cleared first, so calling InitSelf again rebuilds the table rather than appending to it.
        m_signContents.Clear();

        float pro = 0;
        float nextPro = 0;
        foreach (var i in DICT_PEOPLE_SIGN.Para)
        {
            // Briefcase items are skipped until the BriefcaseBtn function is opened. Because pro
            // only advances for entries that are kept, the remaining ranges stay contiguous with
            // no gaps.
            if (TT2Helper.GetItemType(i.Value.ITEM_ID) == EItemType.Briefcase && !Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.BriefcaseBtn))
                continue;
            // Example: probabilities 10 then 30 give the ranges [0,10) and [10,40), and pro ends
            // at 40.
            nextPro = pro + i.Value.PROBABILITY;
            m_signContents.Add(new PeopleSignContent(i.Value.ITEM_ID, pro, nextPro));
            pro += i.Value.PROBABILITY;
        }

        //初始化地块服务
        foreach (var i in TT2ControlCenter.Instance.m_mapData.m_buildingDatas)
        {
            // Creates unlock icons for every locked wasteland whose area is unlocked.
            UpdateWasteLandIcon(i);
        }
        foreach (var i in TT2ControlCenter.Instance.m_buildingMgr.m_buildingObjs)
        {
            // Builds combination counters for every building object, following the thresholds in
            // UpdateCombinationCount.
            UpdateCombinationCount(i);
        }
    }

    public void InitSelf_BuildingHeadIcon()
    {
    }

    #endregion
    public UIBuildingHeadIcon GetIcon(CellPosition pos)
    {
        return m_buildingIcons.Find(x =>
        {
            // Null-checked, so destroyed icons still in the list are skipped.
            return x != null && TT2Helper.EqualsPos(x.m_buildingData.m_pos, pos);
        });
    }

    #region 气泡按钮显示逻辑

    public void ShowAllIcon()
    {
        if (m_bubbleIconParent_Canvas)
            m_bubbleIconParentAnim.PlayBackAnim();
    }
    public void HideAllIcon()
    {
        if (m_bubbleIconParent_Canvas)
            m_bubbleIconParentAnim.PlayAnim(null, false, false);
    }

    #endregion


    #region wasteland

    /// <summary>
    /// 更新荒地图标
    /// </summary>
    /// <param name="buildingData"></param>
    public void UpdateWasteLandIcon(BuildingData_Base buildingData)
    {

        // A missing prefab or parent turns the whole method into a no-op.
        if (buildingData == null || m_unlockWastelandPrefab == null || m_wastelandIconParent == null)
            return;
        //判断是否存在
        UIBuildingHeadIcon_UnlockWasteland item = m_unlockWastelandItems.Find(x => TT2Helper.EqualsPos(x.m_wasteland.m_pos, buildingData.m_pos));
        if (item)
        {
            // An existing icon is destroyed once the cell is no longer a wasteland or its obstacle
            // is unlocked. A wasteland that is still locked keeps its icon and returns, which
            // avoids rebuilding it on every update.
            if (buildingData.m_BUILDING_DATA.m_type != EBuildingType.Wasteland || (buildingData.m_BUILDING_DATA.m_type == EBuildingType.Wasteland && ((BuildingData_Wasteland)buildingData).m_obsIsLock == false))
            {
                m_unlockWastelandItems.Remove(item);
                GameObject.Destroy(item.gameObject);
            }
            else
            {
                return;
            }
        }

        //创建新的
        if (buildingData.m_BUILDING_DATA.m_type != EBuildingType.Wasteland)
            return;

        var wasteland = buildingData as BuildingData_Wasteland;
        // New icons are made only for locked wastelands whose area is unlocked.
        if (wasteland.m_obsIsLock == false || !TT2Helper.AreaIsUnlock(wasteland.m_pos.areaId))
            return;

        UIBuildingHeadIcon_UnlockWasteland tmpItem = GameObject.Instantiate(m_unlockWastelandPrefab, m_wastelandIconParent);
        if (tmpItem != null)
        {
            tmpItem.SetData(wasteland);
            m_unlockWastelandItems.Add(tmpItem);
        }

    }
    /// <summary>
    /// 显示荒地图标
    /// </summary>
    public void ShowWasteIconHeadIcon()
    {
        if (m_wastelandIconParent)
            m_wastelandIconParentAnim.PlayBackAnim();
    }

    /// <summary>
    /// 隐藏荒地图标
    /// </summary>
    public void HideWasteIconHeadIcon()
    {
        if (m_wastelandIconParent)
            m_wastelandIconParentAnim.PlayAnim(null, true, false);
    }

    #endregion
}
