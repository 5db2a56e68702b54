/*
 * Turns a list of answer actions into drag-item blocks inside an auto-height grid, and recurses
 * into the child tables of if, while and for blocks. The prefab components are loaded once, on the
 * first CreateDragItems call, from each action's button prefab path in DICT_CODE_ACTIONS with
 * "DragButton" replaced by "DragItem". Every created item goes through CreateCommonLockDragItem,
 * which turns off dragging, parents and places the item, and moves a shared ref position down. In
 * answer mode every action of a handled type is created and disabled. Otherwise only locked
 * actions are created, and they go into the grid's m_constantList. Action types without a case are
 * skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DragItemCreateHelper
{
    /// <summary>
    /// InitDragItemCreateHelper fills these cached prefab components. forwardP also serves as the
    /// "already loaded" flag checked in CreateDragItems.
    /// </summary>
    public static UIForwardDragItem forwardP;//前进拖拽物
    public static UIBackDragItem backP;//后退拖拽
    public static UILeftDragItem leftP;//左转拖拽
    public static UIRightDragItem rightP;//右转拖拽
    public static UIForDragItem forP;
    public static UIWhileDragItem whileP;
    public static UIIfDragItem ifP;
    public static UIAttackDragItem attackP;
    /// <summary>
    /// Prefab for RANGEDATTACK actions, created through the shared simple-item path.
    /// </summary>
    public static UIRangedAttackDragItem m_snowBallAttackPrefab;
    public static UIUseToolDragItem useToolP;
    public static UIJumpDragItem jumpP;
    /// <summary>
    /// The four directional jump prefabs share one component type and differ only in the path
    /// loaded for each DIRECT_JUMP_* action type.
    /// </summary>
    public static UIJumpDirecionDragItem m_jumpLeftPrefab;
    public static UIJumpDirecionDragItem m_jumpRightPrefab;
    public static UIJumpDirecionDragItem m_jumpForwardPrefab;
    public static UIJumpDirecionDragItem m_jumpBackPrefab;

    /// <summary>
    /// Indexes DICT_CODE_ACTIONS.Para with the action type's integer value, loads the PREFAB path
    /// with "DragItem" in place of "DragButton", and keeps the component from the loaded asset as
    /// the prefab for later Instantiate calls. All assignments happen in one call, which is why
    /// checking forwardP alone is enough.
    /// </summary>
    static void InitDragItemCreateHelper()
    {
        string path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.FORWARD].PREFAB.Replace("DragButton", "DragItem");
        forwardP = ResLoader.Load<GameObject>(path).GetComponent<UIForwardDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.BACK].PREFAB.Replace("DragButton", "DragItem");
        backP = ResLoader.Load<GameObject>(path).GetComponent<UIBackDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.LEFT].PREFAB.Replace("DragButton", "DragItem");
        leftP = ResLoader.Load<GameObject>(path).GetComponent<UILeftDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.RIGHT].PREFAB.Replace("DragButton", "DragItem");
        rightP = ResLoader.Load<GameObject>(path).GetComponent<UIRightDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.FOR].PREFAB.Replace("DragButton", "DragItem");
        forP = ResLoader.Load<GameObject>(path).GetComponent<UIForDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.WHILE].PREFAB.Replace("DragButton", "DragItem");
        whileP = ResLoader.Load<GameObject>(path).GetComponent<UIWhileDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.IF].PREFAB.Replace("DragButton", "DragItem");
        ifP = ResLoader.Load<GameObject>(path).GetComponent<UIIfDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.USE_TOOL].PREFAB.Replace("DragButton", "DragItem");
        useToolP = ResLoader.Load<GameObject>(path).GetComponent<UIUseToolDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.ATTACK].PREFAB.Replace("DragButton", "DragItem");
        attackP = ResLoader.Load<GameObject>(path).GetComponent<UIAttackDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.RANGEDATTACK].PREFAB.Replace("DragButton", "DragItem");
        m_snowBallAttackPrefab = ResLoader.Load<GameObject>(path).GetComponent<UIRangedAttackDragItem>();
        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.DIRECT_JUMP_FORWARD].PREFAB.Replace("DragButton", "DragItem");
        m_jumpForwardPrefab = ResLoader.Load<GameObject>(path).GetComponent<UIJumpDirecionDragItem>();

        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.DIRECT_JUMP_BACK].PREFAB.Replace("DragButton", "DragItem");
        m_jumpBackPrefab = ResLoader.Load<GameObject>(path).GetComponent<UIJumpDirecionDragItem>();

        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.DIRECT_JUMP_LEFT].PREFAB.Replace("DragButton", "DragItem");
        m_jumpLeftPrefab = ResLoader.Load<GameObject>(path).GetComponent<UIJumpDirecionDragItem>();

        path = DICT_CODE_ACTIONS.Para[(int)CodeActionType.DIRECT_JUMP_RIGHT].PREFAB.Replace("DragButton", "DragItem");
        m_jumpRightPrefab = ResLoader.Load<GameObject>(path).GetComponent<UIJumpDirecionDragItem>();
    }

    /// <summary>
    /// Instantiates a copy of the prefab under parent at localPos, clears m_selfCanDrag and calls
    /// DisableDragItem, so no created item can be dragged. It returns the typed component, so
    /// callers can add its transform to a constant list or fill its child table.
    /// </summary>
    public static T CreateCommonLockDragItem<T>(T prefab, Transform parent, ref Vector3 localPos) where T : UICountableDragItem
    {
        var item = UnityEngine.GameObject.Instantiate<T>(prefab);
        item.m_selfCanDrag = false;
        // Scale is reset after parenting because assigning transform.parent keeps the world scale,
        // which can leave the local scale different from one.
        item.transform.parent = parent;
        item.transform.localScale = Vector3.one;
        item.DisableDragItem();
        item.transform.localPosition = localPos;

        // Advances the shared cursor. For example, three calls starting from (0,0,0) place items
        // at y 0, -10 and -20 and leave localPos at y -30 for the next one.
        localPos.y = localPos.y - 10;
        return item;
    }

    /// <summary>
    /// Walks answerList in order with one localPos cursor, so the items stack in list order. Each
    /// container block's children get their own pass with a fresh cursor at zero inside the block's
    /// m_childTable. isAnswer passes down the recursion unchanged. When a container is not created
    /// (edit mode, unlocked), its children are not created either.
    /// </summary>
    public static void CreateDragItems(List<AnswerAction> answerList, UIAutoHeightGrid parent, bool isAnswer)
    {
        // Lazy load: a null here means no prefab has been loaded yet.
        if(forwardP == null)
        {
            InitDragItemCreateHelper();
        }
        Vector3 localPos = Vector3.zero;
        foreach (var item in answerList)
        {
            switch (item.m_actionType)
            {
                case CodeActionType.FORWARD:
                    CreateSimpleCodeActionItem(forwardP, isAnswer, item.m_lock, parent, ref localPos);
                    break;
                case CodeActionType.BACK:
                    // Answer mode creates a disabled item that is not tracked. Edit mode creates
                    // only locked actions and adds them to m_constantList. An unlocked action in
                    // edit mode produces nothing and does not move the cursor.
                    if (isAnswer)
                    {
                        CreateCommonLockDragItem<UIBackDragItem>(backP, parent.transform, ref localPos).DisableDragItem();
                    }
                    else if (item.m_lock)
                    {
                        parent.m_constantList.Add(CreateCommonLockDragItem<UIBackDragItem>(backP, parent.transform, ref localPos).transform);
                    }
                    break;
                case CodeActionType.LEFT:
                    if (isAnswer)
                    {
                        CreateCommonLockDragItem<UILeftDragItem>(leftP, parent.transform, ref localPos).DisableDragItem();
                    }
                    else if (item.m_lock)
                    {
                        parent.m_constantList.Add(CreateCommonLockDragItem<UILeftDragItem>(leftP, parent.transform, ref localPos).transform);
                    }
                    break;
                case CodeActionType.RIGHT:
                    if (isAnswer)
                    {
                        CreateCommonLockDragItem<UIRightDragItem>(rightP, parent.transform, ref localPos).DisableDragItem();
                    }
                    else if (item.m_lock)
                    {
                        parent.m_constantList.Add(CreateCommonLockDragItem<UIRightDragItem>(rightP, parent.transform, ref localPos).transform);
                    }
                    break;
                case CodeActionType.ATTACK:
                    if (isAnswer)
                    {
                        CreateCommonLockDragItem<UIAttackDragItem>(attackP, parent.transform, ref localPos).DisableDragItem();
                    }
                    else if (item.m_lock)
                    {
                        parent.m_constantList.Add(CreateCommonLockDragItem<UIAttackDragItem>(attackP, parent.transform, ref localPos).transform);
                    }
                    break;
                case CodeActionType.IF:
                    // The children and condition id live only on ComplexAnswerAction. An IF action
                    // of any other runtime type creates nothing.
                    var complexIfAction = item as ComplexAnswerAction;
                    if (complexIfAction != null)
                    {
                        UIIfDragItem ifItem=null;
                        // Stays null when the block is skipped, which also skips the children and
                        // condition setup below.
                        if (isAnswer)
                        {
                            //编辑器的滚动窗口关闭平滑
                            ifItem = CreateCommonLockDragItem<UIIfDragItem>(ifP, parent.transform, ref localPos);
                            // In answer mode the block's collider auto-reset is switched off,
                            // along with the smooth animation of its child table.
                            ifItem.GetComponent<AutoResetBoxCollider>().enabled = false;
                            ifItem.m_childTable.animateSmoothly = false;
                            
                            ifItem.DisableDragItem();
                        }
                        else if (item.m_lock)
                        {
                            ifItem = CreateCommonLockDragItem<UIIfDragItem>(ifP, parent.transform, ref localPos);
                            // A locked block in edit mode keeps its child collider on. It also
                            // registers its child table with DragDropManager and joins the
                            // parent's constant list.
                            ifItem.m_childBoxCollider.enabled = true;
                            UnitySingleton<DragDropManager>.Instance.AddUIAutoHeightGrid(ifItem.m_childTable);
                            parent.m_constantList.Add(ifItem.transform);
                        }

                        if(ifItem != null)
                        {

                            // The recursion uses the block's child table as the parent, so the
                            // children stack from y 0 inside the block rather than continuing the
                            // outer cursor.
                            if (complexIfAction.m_kidList != null)
                            {
                                CreateDragItems(complexIfAction.m_kidList, ifItem.m_childTable, isAnswer);
                            }

                            // m_extraValue is the condition key in DICT_TILE_BEHAVIOR_PREFAB. Its
                            // ICON path supplies the texture, and the key's text becomes the
                            // texture object's name.
                            var conditionButton = ifItem.m_uiSelectionButton as UIConditionSelectionButton;
                            conditionButton.m_conditionUITexture.mainTexture = Resources.Load<Texture>(DICT_TILE_BEHAVIOR_PREFAB.Para[complexIfAction.m_extraValue].ICON);
                            conditionButton.m_conditionUITexture.gameObject.name = complexIfAction.m_extraValue.ToString();
                        }
                    }
                    break;
                case CodeActionType.WHILE:
                    // Same flow as the IF case, built from the while block prefab.
                    UIWhileDragItem whileItem = null;
                    var complexWhileAction = item as ComplexAnswerAction;
                    if (complexWhileAction != null)
                    {
                        if (isAnswer)
                        {
                            whileItem = CreateCommonLockDragItem<UIWhileDragItem>(whileP, parent.transform, ref localPos);
                            whileItem.GetComponent<AutoResetBoxCollider>().enabled = false;
                            whileItem.m_childTable.animateSmoothly = false;
                            whileItem.DisableDragItem();
                        }
                        else if (item.m_lock)
                        {
                            whileItem = CreateCommonLockDragItem<UIWhileDragItem>(whileP, parent.transform, ref localPos);
                            whileItem.m_childBoxCollider.enabled = true;
                            UnitySingleton<DragDropManager>.Instance.AddUIAutoHeightGrid(whileItem.m_childTable);
                            parent.m_constantList.Add(whileItem.transform);
                        }
                        if(whileItem != null)
                        {
                            if (complexWhileAction.m_kidList != null)
                            {
                                CreateDragItems(complexWhileAction.m_kidList, whileItem.m_childTable, isAnswer);
                            }

                            var conditionButton = whileItem.m_uiSelectionButton as UIConditionSelectionButton;
                            conditionButton.m_conditionUITexture.mainTexture = Resources.Load<Texture>(DICT_TILE_BEHAVIOR_PREFAB.Para[complexWhileAction.m_extraValue].ICON);
                            conditionButton.m_conditionUITexture.gameObject.name = complexWhileAction.m_extraValue.ToString();
                        }

                    }
                    break;
                case CodeActionType.FOR:
                    // Same flow as the IF case, except m_extraValue is the loop count. It is
                    // written to the count button's label: a value of 3 shows "3".
                    var complexForAction = item as ComplexAnswerAction;
                    if (complexForAction != null)
                    {
                        UIForDragItem forItem=null;
                        if (isAnswer)
                        {
                            forItem = CreateCommonLockDragItem<UIForDragItem>(forP, parent.transform, ref localPos);
                            forItem.m_childTable.animateSmoothly = false;
                            forItem.GetComponent<AutoResetBoxCollider>().enabled = false;
                            forItem.DisableDragItem();
                        }
                        else if (item.m_lock)
                        {
                            forItem = CreateCommonLockDragItem<UIForDragItem>(forP, parent.transform, ref localPos);
                            UnitySingleton<DragDropManager>.Instance.AddUIAutoHeightGrid(forItem.m_childTable);
                            parent.m_constantList.Add(forItem.transform);
                            forItem.m_childBoxCollider.enabled = true;
                        }
                        if(forItem != null)
                        {
                            var countButton = forItem.m_uiSelectionButton as UICountSelectionButton;
                            countButton.m_countLabel.Text = complexForAction.m_extraValue.ToString();

                            if (complexForAction.m_kidList != null)
                            {
                                CreateDragItems(complexForAction.m_kidList, forItem.m_childTable, isAnswer);
                            }
                        }

                    }
                    break;
                case CodeActionType.USE_TOOL:
                    UIUseToolDragItem useToolItem = null;
                    // Tool actions need ExtraAnswerAction for their tool id. Unlike the block
                    // cases, nothing is done with colliders or grid registration.
                    var extraAction = item as ExtraAnswerAction;
                    if (extraAction != null)
                    {
                        if (isAnswer)
                        {
                            useToolItem = CreateCommonLockDragItem<UIUseToolDragItem>(useToolP, parent.transform, ref localPos);
                            useToolItem.DisableDragItem();
                        }
                        else if (item.m_lock)
                        {
                            useToolItem = CreateCommonLockDragItem<UIUseToolDragItem>(useToolP, parent.transform, ref localPos);
                            parent.m_constantList.Add(useToolItem.transform);
                        }

                        if(useToolItem != null)
                        {
                            var toolButton = useToolItem.m_uiSelectionButton as UIToolSelectionButton;
                            TILE_BEHAVIOR_PREFAB_DATA data;
                            // A tool id missing from DICT_TILE_BEHAVIOR_PREFAB, or one with an
                            // empty ICON, leaves the texture and its object name as they are in
                            // the prefab.
                            if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(extraAction.m_extraValue, out data))
                            {
                                if (!string.IsNullOrEmpty(data.ICON))
                                {
                                    toolButton.m_toolUITexture.mainTexture = Resources.Load<Texture>(data.ICON);
                                    toolButton.m_toolUITexture.gameObject.name = extraAction.m_extraValue.ToString();
                                }
                            }
                        }
                    }
                    break;
                case CodeActionType.RANGEDATTACK:
                    // Ranged attack and directional jumps use the shared helper, which applies the
                    // same answer/locked rule as the explicit cases above.
                    CreateSimpleCodeActionItem(m_snowBallAttackPrefab, isAnswer, item.m_lock, parent, ref localPos);
                    break;
                case CodeActionType.DIRECT_JUMP_FORWARD:
                    CreateSimpleCodeActionItem(m_jumpForwardPrefab, isAnswer, item.m_lock, parent, ref localPos);
                    break;
                case CodeActionType.DIRECT_JUMP_BACK:
                    CreateSimpleCodeActionItem(m_jumpBackPrefab, isAnswer, item.m_lock, parent, ref localPos);
                    break;
                case CodeActionType.DIRECT_JUMP_LEFT:
                    CreateSimpleCodeActionItem(m_jumpLeftPrefab, isAnswer, item.m_lock, parent, ref localPos);
                    break;
                case CodeActionType.DIRECT_JUMP_RIGHT:
                    CreateSimpleCodeActionItem(m_jumpRightPrefab, isAnswer, item.m_lock, parent, ref localPos);
                    break;
            }
        }
    }

    /// <summary>
    /// Generic form of the per-type branches, with T fixed to UICountableDragItem. The caller's
    /// localPos cursor is advanced only when an item is actually created.
    /// </summary>
    private static void CreateSimpleCodeActionItem(UICountableDragItem dragItemPrefab, bool isAnswer, bool isLocking, UIAutoHeightGrid parent,ref Vector3 localPos)
    {
        if (isAnswer)
        {
            CreateCommonLockDragItem<UICountableDragItem>(dragItemPrefab, parent.transform, ref localPos).DisableDragItem();
        }
        else if (isLocking)
        {
            parent.m_constantList.Add(CreateCommonLockDragItem<UICountableDragItem>(dragItemPrefab, parent.transform, ref localPos).transform);
        }
    }

}
