/*
 * Drives the handbook screen. HandBookSys loads the handbook scene when its system is entered, and
 * once that scene reports loaded it raises OpenHandBook so UIHandBook shows itself. UIHandBook
 * builds one tab per item type flagged for the handbook and passes tab switches to
 * UIHandBookContent, which sorts table rows into one list per HandBookItemType. Switching a tab
 * refills the grid and broadcasts HandBookItemSelected with the first owned entry, or null.
 * UIHandBook answers by moving the highlight, using the back-reference each HandBookItem keeps to
 * its grid cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using csproto;
using TelmeDex;

#region 玩法UI管理

public class HandBookSys : GameSystem
{
    /// <summary>
    /// Used both as the scene to load and as the name OnUILoaded matches against.
    /// </summary>
    const string m_uiHandBookPath = "HandBook";
    UIHandBook m_uiHandBook = null;
    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[] { };
    }

    private void LoadScene()
    {
        Singleton<SceneController>.Instance.LoadLevel(m_uiHandBookPath, LoadSceneMode.Single, new List<string>() { Singleton<CommonConstant>.Instance.TipsSceneName });
        // Subscribed on each enter and removed in UnLoadScene on leave, so enters and leaves must
        // stay paired or the handler runs more than once per load.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    private void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    private void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // sceneLoaded fires for every scene, so any other scene is ignored.
        if (scene.name == m_uiHandBookPath)
        {
            m_uiHandBook = FindObjectOfType<UIHandBook>();
            // If the scene holds no UIHandBook, OpenHandBook is not raised and the screen stays
            // hidden.
            if (m_uiHandBook)
            {
                GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.OpenHandBook));
            }
        }
    }

    public override void SysInitial()
    {
        base.SysInitial();
        SysNeedReady = false;
    }

    public override void SysFinalize()
    {
        base.SysFinalize();
    }

    public override IEnumerator SysReadyCo()
    {

        yield return null;
    }

    public override bool SysEnter()
    {
        // The scene load starts before the base enter logic runs.
        LoadScene();
        return base.SysEnter();
    }

    public override IEnumerator SysEnterCo()
    {

        yield break;
    }

    public override void SysLeave()
    {
        base.SysLeave();
        UnLoadScene();
    }

    public override void SysLastLeave()
    {
        base.SysLastLeave();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void OnStateChangeFinish()
    {
        base.OnStateChangeFinish();
    }
}
#endregion

#region UI代码
public class UIHandBook : UIBase
{
    //UI脚本
    public DaldanexTabSimple m_handBookTab;
    /// <summary>
    /// Cell currently drawn as selected, kept so the next selection can clear it.
    /// </summary>
    UIHandBookItem m_selectedItem = null;
    protected override SysEventData[] GetUIEventMap()
    {
        // OpenHandBook comes from HandBookSys after the scene loads; HandBookItemSelected is
        // raised by UIHandBookContent.SwitchType and by clicks on UIHandBookItem.
        return new[]
        {
            new SysEventData((int)EUiEvents.CloseHandBook, Hide),
            new SysEventData((int)EUiEvents.OpenHandBook, Show),
            new SysEventData((int)EUiEvents.HandBookItemSelected, ItemSelected),
        };
    }

    protected override void OnAwaked()
    {

    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnDestroyed()
    {

    }

    protected override void OnShowed(IEvent evt)
    {
        List<string> tabInfos = new List<string>();
        // Tab labels follow the dictionary's enumeration order and keep only types whose
        // SHOW_HANDBOOK is 1.
        foreach (var va in DICT_ITEMS_TYPE.Para)
        {
            if (va.Value.SHOW_HANDBOOK == 1)
            {
                tabInfos.Add(va.Value.NAME);
            }
        }
        m_handBookTab.SetTabs<TabButtonHandBook>(tabInfos);
        UIHandBookContent handBookContent = m_handBookTab.m_content.GetComponent<UIHandBookContent>();
        // onSwitch is wired before Index is set, and SwitchType reads tab i as HandBookItemType
        // i+1.
        m_handBookTab.onSwitch = handBookContent.SwitchType;
        m_handBookTab.Index = 0;
        handBookContent.enabled = true;
    }

    protected override void OnHided(IEvent evt)
    {
    }

    //UI事件
    private void UIEvents()
    {
    }

    private bool ItemSelected(IEvent evt)
    {
        // Param1 may be null, which clears the old highlight without selecting anything.
        HandBookItem itemData = (HandBookItem)evt.GetParam1();
        UIHandBookItem item = null;
        if (itemData != null)
        {
            // The back-reference is filled by UIHandBookItem.FillData; if no cell set it, the
            // previous highlight is still cleared.
            item = itemData.m_uiHandBookItem;
        }
        if (m_selectedItem != null)
        {
            m_selectedItem.SetSelected(false);
            m_selectedItem = null;
        }
        if (item != null)
        {
            item.SetSelected(true);
            m_selectedItem = item;
        }
        return false;
    }
}
#endregion

#region 脚本

public class UIHandBookContent : MonoBehaviour
{
    public DaldanexScrollGrid m_handBookGrid;
    public UIHandBookItem m_sceneItemPrefab;
    public UIHandBookItem m_otherItemPrefab;
    /// <summary>
    /// One list per HandBookItemType, rebuilt from scratch in ClassifyItems on each OnEnable.
    /// </summary>
    private Dictionary<HandBookItemType, List<HandBookItem>> m_datas = new Dictionary<HandBookItemType, List<HandBookItem>>();
    
    void OnEnable()
    {

        ClassifyItems();
    }

    //从物品表和物品类型表处写入数据
    private void ClassifyItems()
    {
        // Clearing first lets repeated enables rebuild without Add throwing on an existing key.
        m_datas.Clear();
        List<HandBookItem> blocks = new List<HandBookItem>();
        List<HandBookItem> itemsAndCondtions = new List<HandBookItem>();
        List<HandBookItem> prefabs = new List<HandBookItem>();
        List<HandBookItem> scenes = new List<HandBookItem>();
        List<HandBookItem> actions = new List<HandBookItem>();
        List<HandBookItem> achievement = new List<HandBookItem>();
        List<HandBookItem> chapter = new List<HandBookItem>();
        m_datas.Add(HandBookItemType.Actions, actions);
        m_datas.Add(HandBookItemType.ToolsAndConditions, itemsAndCondtions);
        m_datas.Add(HandBookItemType.Scenes, scenes);
        m_datas.Add(HandBookItemType.TilePrefabs, prefabs);
        m_datas.Add(HandBookItemType.Blocks, blocks);
        m_datas.Add(HandBookItemType.Achievement, achievement);
        m_datas.Add(HandBookItemType.Chapter, chapter);

        // Item rows with TYPE 11 go to achievements and TYPE 12 to chapters; every other item type
        // is skipped here.
        foreach (ITEMS_DATA item in DICT_ITEMS.Para.Values)
        {
            if (item.TYPE == 11)
            {
                achievement.Add(CreateHandBookItem(item.ID, item.ICON, item.NAME, item.DESCRIPTION, HandBookItemType.Achievement));
            }
            if (item.TYPE == 12)
            {
                chapter.Add(CreateHandBookItem(item.ID, item.ICON, item.NAME, item.DESCRIPTION, HandBookItemType.Chapter));
            }
        }

        //添加数据
        TILE_PREFAB_DATA[] perfabs = new TILE_PREFAB_DATA[DICT_TILE_PREFAB.Para.Count];
        // HANDBOOK_TYPE works as a 1-based slot: a value of 3 lands in slot 2. Values must not
        // exceed the prefab count. A repeated value keeps the last row seen, and 0 or less leaves
        // the prefab out.
        foreach (TILE_PREFAB_DATA prefab in DICT_TILE_PREFAB.Para.Values)
        {
            if (prefab.HANDBOOK_TYPE > 0)
            {
                perfabs[prefab.HANDBOOK_TYPE - 1] = prefab;
            }
        }
        // Empty slots are skipped, so the list follows HANDBOOK_TYPE order with no gaps.
        foreach (TILE_PREFAB_DATA perfab in perfabs)
        {
            if (perfab != null)
                prefabs.Add(CreateHandBookItem(perfab.ID, perfab.ICON, perfab.NAME, perfab.DESCRIPTION, HandBookItemType.TilePrefabs));
        }
        foreach (SCENES_DATA scene in DICT_SCENES.Para.Values)
        {
            scenes.Add(CreateHandBookItem(scene.ID, scene.ICON, scene.NAME, scene.DESCRIPTION, HandBookItemType.Scenes));
        }
        TILE_BEHAVIOR_PREFAB_DATA behavior = null;
        // Actions and behaviors come from each level's reward lists, so an ID rewarded by two
        // levels appears twice.
        foreach (LEVELS_DATA level in DICT_LEVELS.Para.Values)
        {
            CODE_ACTIONS_DATA data_action = null;
            foreach (int actionID in level.REWARD_ACTION)
            {
                if (DICT_CODE_ACTIONS.Para.TryGetValue(actionID, out data_action))
                {
                    actions.Add(CreateHandBookItem(data_action.ID, data_action.ICON, data_action.NAME, data_action.DESCRIPTION, HandBookItemType.Actions));
                }
            }
            foreach (int behaviorID in level.REWARD_BEHAVIOR)
            {
                TileBehaviorType type = TileBehaviorType.NormalPath;
                // A failed lookup leaves type as NormalPath, which the switch ignores, so the null
                // behavior is never read.
                if (DICT_TILE_BEHAVIOR_PREFAB.Para.TryGetValue(behaviorID, out behavior))
                {
                    type = (TileBehaviorType)behavior.TYPE;
                }
                // Tools, conditions and coins share one tab, and blocks, bosses, monsters and
                // snowmen share another. Every other behavior type is left out.
                switch (type)
                {
                    case TileBehaviorType.Tools:
                    case TileBehaviorType.Condition:
                    case TileBehaviorType.Coins:
                        itemsAndCondtions.Add(CreateHandBookItem(behavior.ID, behavior.ICON_REWARD, behavior.NAME, behavior.DESCRIPTION, HandBookItemType.ToolsAndConditions));
                        break;
                    case TileBehaviorType.Block:
                    case TileBehaviorType.Boss:
                    case TileBehaviorType.Monster:
                    case TileBehaviorType.SnowMan:
                        blocks.Add(CreateHandBookItem(behavior.ID, behavior.ICON_REWARD, behavior.NAME, behavior.DESCRIPTION, HandBookItemType.Blocks));
                        break;
                    default:
                        break;
                }

            }
        }
    }
    public void SwitchType(int index)
    {
        // The cell prefab must be chosen before CreateChildren builds the cells.
        SetItemPrefab((HandBookItemType)(index + 1));
        // Tab 0 reads HandBookItemType 1. A type with no list in m_datas makes the indexer throw
        // KeyNotFoundException.
        List<HandBookItem> tabDatas = m_datas[(HandBookItemType)(index + 1)];
        m_handBookGrid.CreateChildren<UIHandBookItem>(tabDatas);
        m_handBookGrid.m_grid.Reposition();
        m_handBookGrid.m_scrollView.ResetPosition();
        HandBookItem iIndex = null;
        // Picks the first owned entry in list order: in A, B, C with only B owned, B becomes the
        // selection.
        foreach (HandBookItem hItem in tabDatas)
        {
            ObjItem objItem = Singleton<GameSaver>.Instance.Recoder.FindItemInBag(hItem.m_ID);
            if (objItem != null)
            {
                iIndex = hItem;
                break;
            }
        };

        // iIndex stays null when nothing in the tab is owned, which makes UIHandBookDetail hide
        // its panel and UIHandBook clear the highlight.
        GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EUiEvents.HandBookItemSelected, iIndex));
    }
    private void SetItemPrefab(HandBookItemType type)
    {
        switch (type)
        {
            case HandBookItemType.Scenes:
                m_handBookGrid.m_prefab = m_sceneItemPrefab;
                break;
            default:
                m_handBookGrid.m_prefab = m_otherItemPrefab;
                break;
        }
    }
    private HandBookItem CreateHandBookItem(int id, string icon, string name, string description, HandBookItemType type)
    {
        // m_uiHandBookItem stays null until a grid cell fills itself from this entry.
        HandBookItem item = new HandBookItem();
        item.m_ID = id;
        item.m_icon = icon;
        item.m_type = type;
        item.m_name = name;
        item.m_description = description;
        return item;
    }
}
#endregion
