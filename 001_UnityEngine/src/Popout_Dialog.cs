/*
 * Shows one step of a character-event dialog. OnShowed looks up the event and the dialog by the
 * ids in the show event, then picks one of two layouts. It previews the item and reputation
 * changes of option 1 in the grid and wires both option buttons. A click runs OnSelectOption,
 * which applies the completion through CompleteCharEvent and records the event. It then either
 * raises the next dialog with the same event id or ends the chain. CompleteCharEvent reads the
 * UIItem children that OnShowed created in m_grid, so the grid must be filled before any option is
 * picked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Popout_Dialog : PopoutBase
{
    public Image m_icon;
    public Text m_title;
    public Text m_content;

    /// <summary>
    /// Each option has lists of labels, buttons and highlight objects. One layout or both can hold
    /// entries, and every entry is updated.
    /// </summary>
    public List<Text> m_option1BtnTx = new List<Text>();
    public List<UIButtonListenEnoughMoney> m_option1Btn = new List<UIButtonListenEnoughMoney>();
    /// <summary>
    /// These are switched off on each show and switched on only when option 1 succeeds.
    /// </summary>
    public List<GameObject> m_selectObj1 = new List<GameObject>();

    public List<Text> m_option2BtnTx = new List<Text>();
    public List<UIButtonListenEnoughMoney> m_option2Btn = new List<UIButtonListenEnoughMoney>();
    public List<GameObject> m_selectObj2 = new List<GameObject>();

    /// <summary>
    /// These roots match SHOW_TYPE 1 and 2.
    /// </summary>
    public GameObject m_showType1;
    public GameObject m_showType2;

    /// <summary>
    /// The grid holds only the preview of option 1's completion, whichever option is later picked.
    /// </summary>
    public TT2Grid m_grid;

    protected override void OnShowed(IEvent evt)
    {
        base.OnShowed(evt);
        ShowDialog_CharEvent_HandlerEventArgs args = evt as ShowDialog_CharEvent_HandlerEventArgs;

        CHAR_EVENT_DATA CHAR_EVENT;
        CHAR_DIALOG_DATA DIALOG_DATA;

        // If either config row is missing, the popup still records the event as done with no
        // option and restarts the event timer, so the event flow keeps moving.
        if (!DICT_CHAR_EVENT.Para.TryGetValue(args.m_eventId, out CHAR_EVENT) ||
            !DICT_CHAR_DIALOG.Para.TryGetValue(args.m_dialogID, out DIALOG_DATA))
        {
            Hide();
            Singleton<GameSaver>.Instance.Recoder.m_charEvent.CompleteEvent(args.m_eventId, EEventOption.None);
            TT2ControlCenter.Instance.NewEventTimer();
            return;
        }

        m_selectObj1.ForEach(y => TT2Helper.SetGameObjectActive(y, false));
        m_selectObj2.ForEach(y => TT2Helper.SetGameObjectActive(y, false));

        // Both layouts are set before the check below, so an unknown SHOW_TYPE leaves both off.
        // Unlike the missing-config path, that case hides without recording the event or
        // restarting the timer.
        TT2Helper.SetGameObjectActive(m_showType1, DIALOG_DATA.SHOW_TYPE == 1);
        TT2Helper.SetGameObjectActive(m_showType2, DIALOG_DATA.SHOW_TYPE == 2);

        if (DIALOG_DATA.SHOW_TYPE != 1 && DIALOG_DATA.SHOW_TYPE != 2)
        {
            Hide();
            return;
        }

        List<ItemData> items = new List<ItemData>();

        // This starts as an empty ItemData, so option 1 gets an empty cost when no reduce item is
        // configured.
        ItemData reduceItem = new ItemData();

        if (DIALOG_DATA.EVENT_COMPLETE_ID_1 > 0)
        {
            CHAR_EVENT_COMPLETE_DATA CHAR_EVENT_COMPLETE;
            if (DICT_CHAR_EVENT_COMPLETE.Para.TryGetValue(DIALOG_DATA.EVENT_COMPLETE_ID_1, out CHAR_EVENT_COMPLETE))
            {
                if (CHAR_EVENT_COMPLETE.REDUCE_ITEM_ID != 0)
                {
                    // The count goes in as configured. A cost stored as -30 shows as -30 here, and
                    // CompleteCharEvent deducts 30.
                    reduceItem = new ItemData(CHAR_EVENT_COMPLETE.REDUCE_ITEM_ID, CHAR_EVENT_COMPLETE.REDUCE_ITEM_COUNT);
                    items.Add(reduceItem);
                }
                    
                if (CHAR_EVENT_COMPLETE.ADD_ITEM_ID != 0)
                    items.Add(new ItemData(CHAR_EVENT_COMPLETE.ADD_ITEM_ID, CHAR_EVENT_COMPLETE.ADD_ITEM_COUNT));

                // Reputation is shown as a pseudo item keyed by EItemId.reputation.
                if (CHAR_EVENT_COMPLETE.CHANGE_REPUTATION != 0)
                    items.Add(new ItemData(EItemId.reputation, CHAR_EVENT_COMPLETE.CHANGE_REPUTATION));
            }
        }

        m_grid.CreateChildren(items);

        // When TITLE_ICON is not positive, the icon is not reloaded and keeps whatever sprite it
        // already had.
        if (CHAR_EVENT.TITLE_ICON > 0)
        {
            TT2Helper.PrefabIcon prefabIcon = TT2Helper.GetPrefabIcon(CHAR_EVENT.TITLE_ICON);
            TT2Helper.LoadSprite(m_icon, prefabIcon.m_iconName, prefabIcon.m_iconAtlas);
        }

        TT2Helper.SetText(m_title, CHAR_EVENT.NAME);
        TT2Helper.SetText(m_content, DIALOG_DATA.CONTENT);

        m_option1BtnTx.ForEach(x => TT2Helper.SetText(x, DIALOG_DATA.OPTION1));
        m_option1Btn.ForEach(x =>
        {
            if (x)
            {
                x.SetMoney(reduceItem);
                // The lambda captures this show's args and DIALOG_DATA. A click uses the ids of
                // the dialog that was shown, not of any later one.
                x.AddListener(() => OnSelectOption(args.m_eventId, DIALOG_DATA.EVENT_COMPLETE_ID_1, DIALOG_DATA.NEXT_DIALOG_ID_1,
                   EEventOption.Option1, m_selectObj1));
            }
        });

        m_option2BtnTx.ForEach(x => TT2Helper.SetText(x, DIALOG_DATA.OPTION2));
        m_option2Btn.ForEach(x =>
        {
            if (x)
            {
                // Option 2 is visible only when SHOW_OPTION2 is 1. It gets an empty cost because
                // its completion is never previewed.
                TT2Helper.SetGameObjectActive(x.gameObject, DIALOG_DATA.SHOW_OPTION2 == 1);
                if (DIALOG_DATA.SHOW_OPTION2 == 1)
                {
                    x.SetMoney(new ItemData());
                    x.AddListener(() => OnSelectOption(args.m_eventId, DIALOG_DATA.EVENT_COMPLETE_ID_2, DIALOG_DATA.NEXT_DIALOG_ID_2,
                        EEventOption.Option2, m_selectObj2));
                }
            }
        });

        // SOUND_COND values other than 0, 1 and 2 play no sound.
        switch (DIALOG_DATA.SOUND_COND)
        {
            case 0:
                UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Dialog_Show);
                break;
            case 1:
                UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.CharEventSuccessd);
                break;
            case 2:
                UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.CharEventFailed);
                break;
        }
    }

    private void OnSelectOption(int eventID, int completeID, int nextID, EEventOption option, List<GameObject> m_selectObjs)
    {
        // With completeID 0, nothing is deducted or granted and ret stays Success.
        ECompleteEventResult ret = ECompleteEventResult.Success;
        if (completeID > 0)
        {
            ret = CompleteCharEvent(completeID);
            // The chosen option is recorded only after the completion succeeds. On failure nothing
            // below runs, and the dialog stays open for another choice.
            if (ret == ECompleteEventResult.Success)
                Singleton<GameSaver>.Instance.Recoder.m_charEvent.CompleteEvent(eventID, option);
        }

        if (ret == ECompleteEventResult.Success)
        {
            m_selectObjs.ForEach(y => TT2Helper.SetGameObjectActive(y, true));

            Hide();
            // A step with neither a completion nor a follow-up still records the event, with
            // option None.
            if (completeID == 0 && nextID == 0)
                Singleton<GameSaver>.Instance.Recoder.m_charEvent.CompleteEvent(eventID, EEventOption.None);

            // The next dialog is shown by raising the same show event with nextID. The event timer
            // and the special-event check run only when the chain ends.
            if (nextID > 0)
                GameSystem.EventMgr.TriggerEvent(new ShowDialog_CharEvent_HandlerEventArgs(eventID, nextID));
            else
            {
                TT2ControlCenter.Instance.NewEventTimer();
                //最后一轮，看看有没有必须出的特殊事件
                Singleton<GameSaver>.Instance.Recoder.m_charEvent.CheckTriggerSpecialEvent(eventID);
            }
        }
    }

    /// <summary>
    /// CompleteCharEvent returns Fail when completeId is not in the table. A cost is applied only
    /// when REDUCE_ITEM_ID is positive and the count is negative; for example, -30 becomes
    /// ReduceItem(id, 30).
    /// </summary>
    private ECompleteEventResult CompleteCharEvent(int completeId)
    {
        ECompleteEventResult ret = ECompleteEventResult.Fail;

        CHAR_EVENT_COMPLETE_DATA CHAR_EVENT_COMPLETE;
        if (DICT_CHAR_EVENT_COMPLETE.Para.TryGetValue(completeId, out CHAR_EVENT_COMPLETE))
        {
            if (CHAR_EVENT_COMPLETE.REDUCE_ITEM_ID > 0 &&
                CHAR_EVENT_COMPLETE.REDUCE_ITEM_COUNT < 0)
            {
                if (Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(CHAR_EVENT_COMPLETE.REDUCE_ITEM_ID,
                    Mathf.Abs(CHAR_EVENT_COMPLETE.REDUCE_ITEM_COUNT)))
                {
                    ret = ECompleteEventResult.Success;
                }
                else
                {
                    // If the bag cannot cover the cost, a tip names the item, a sound plays and
                    // the method returns before reputation or items change.
                    TT2Helper.ShowTips(string.Format("{0}不足", TT2Helper.GetPrefabName(CHAR_EVENT_COMPLETE.REDUCE_ITEM_ID)));
                    UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.Resources_NoEnough);
                    return ECompleteEventResult.Fail;
                }
            }
            else
            {
                // If there is no reduce item, or its count is not negative, nothing is deducted
                // and the step counts as success.
                ret = ECompleteEventResult.Success;
            }

            if (ret == ECompleteEventResult.Success)
            {
                // The reputation value is passed as configured, including zero.
                Singleton<GameSaver>.Instance.Recoder.m_char.ChangeReputation(CHAR_EVENT_COMPLETE.CHANGE_REPUTATION);
                if (CHAR_EVENT_COMPLETE.ADD_ITEM_ID > 0)
                {
                    Singleton<GameSaver>.Instance.AddItem(CHAR_EVENT_COMPLETE.ADD_ITEM_ID,
                        CHAR_EVENT_COMPLETE.ADD_ITEM_COUNT);

                    // Fly animations start only when an item is added. They run for grid entries
                    // with a positive count, which skips negative cost entries but includes
                    // positive reputation.
                    UIItem[] uis = m_grid.GetChildren<UIItem>();
                    foreach (UIItem ui in uis)
                    {
                        if ((bool) ui && (bool) ui.m_icon && ui.m_data != null && ui.m_data.m_count > 0)
                        {
                            GameSystem.EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(ui.m_icon.transform.position,
                                null,
                                ui.m_data, EAddItemType.ui));
                        }
                    }
                }
            }
        }
        return ret;
    }
}
