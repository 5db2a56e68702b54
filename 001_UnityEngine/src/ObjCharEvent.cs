/*
 * Keeps the saved completion counts for each character event and uses them to choose and fire
 * events. CompleteEvent finds or adds the record for an event, raises the chosen option's count
 * and reports the completion, and GetSelectOptionsTimes reads those counts back.
 * CreateNewCharEvent, when given no id, draws one at random from the events open at the
 * character's level that are still repeatable or whose unlocking option count has been reached. It
 * then applies that event's item gain or cost and raises a ShakePop game event.
 * CheckTriggerSpecialEvent starts an event's follow-up once an option reaches its required count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ObjCharEvent : ISaveData
{
    public List<ObjCharCompleteEvent> m_charCompleteEvent = new List<ObjCharCompleteEvent>();

    /// <summary>
    /// Sums only the option-1 counts across all events, so option-2 completions do not add to this
    /// total.
    /// </summary>
    public int CompleteEventTimes
    {
        get
        {
            int times = 0;
            m_charCompleteEvent.ForEach(x => times += x.m_option1CompleteTimes);
            return times;
        }
    }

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
    /// Returns 0 when the event has no record yet, or when the option is neither Option1 nor
    /// Option2, such as None.
    /// </summary>
    public int GetSelectOptionsTimes(int eventId, EEventOption option)
    {
        ObjCharCompleteEvent completeEvent = m_charCompleteEvent.Find(x => x.m_eventId == eventId);
        if (completeEvent != null)
        {
            switch (option)
            {
                case EEventOption.Option1:
                    return completeEvent.m_option1CompleteTimes;
                case EEventOption.Option2:
                    return completeEvent.m_option2CompleteTimes;
            }
        }
        return 0;
    }

    /// <summary>
    /// Ids of 0 or below are ignored. With the default None option the record is still created and
    /// the completion still reported, but neither count rises.
    /// </summary>
    public void CompleteEvent(int eventId, EEventOption option = EEventOption.None)
    {
        if (eventId <= 0)
            return;

        ObjCharCompleteEvent completeEvent = m_charCompleteEvent.Find(x => x.m_eventId == eventId);
        if (completeEvent == null)
        {
            completeEvent = new ObjCharCompleteEvent(eventId);
            m_charCompleteEvent.Add(completeEvent);
        }
        switch (option)
        {
            case EEventOption.Option1:
                ++completeEvent.m_option1CompleteTimes;
                break;
            case EEventOption.Option2:
                ++completeEvent.m_option2CompleteTimes;
                break;
        }

        // Reported after the count has changed, with the event id passed as a string.
        UnitySingleton<GameDataManager>.Instance.OnCharEventCompleted(eventId.ToString());
    }

    /// <summary>
    /// Option 1 is checked first, so if both options have met their thresholds only option 1's
    /// follow-up starts. A threshold of 0 turns that branch off.
    /// </summary>
    public void CheckTriggerSpecialEvent(int eventId)
    {
        CHAR_EVENT_DATA charEventData = null;
        if (DICT_CHAR_EVENT.Para.TryGetValue(eventId, out charEventData))
        {
            if (GetSelectOptionsTimes(eventId, EEventOption.Option1) >= charEventData.OPTION1_TIMES && charEventData.OPTION1_TIMES > 0)
            {
                CreateNewCharEvent(charEventData.OPTION1_NEXT_EVENT);
            }
            else if (GetSelectOptionsTimes(eventId, EEventOption.Option2) >= charEventData.OPTION2_TIMES && charEventData.OPTION2_TIMES > 0)
            {
                CreateNewCharEvent(charEventData.OPTION2_NEXT_EVENT);
            }
        }
    }

    public void CreateNewCharEvent(int eventId = 0)
    {
        // An id of 0 means pick one at random from the candidates gathered below.
        if (eventId == 0)
        {
            List<int> ids = new List<int>();
            int charLv = Singleton<GameSaver>.Instance.Recoder.m_char.m_level;
            foreach (var pair in DICT_CHAR_EVENT.Para)
            {
                // A CLOSE_LEVEL of 0 means there is no upper bound. For example, OPEN 3 with CLOSE
                // 0 accepts any level from 3 up, while OPEN 3 with CLOSE 5 accepts only 3 and 4.
                if (charLv >= pair.Value.OPEN_LEVEL && (charLv < pair.Value.CLOSE_LEVEL || pair.Value.CLOSE_LEVEL == 0))
                {
                    switch ((ECharEventAppearType)pair.Value.APPEAR_TYPE)
                    {
                        case ECharEventAppearType.Repeated:
                            //不限次数随机事件或者条件未达成
                            if ((pair.Value.OPTION1_TIMES == 0 || this.GetSelectOptionsTimes(pair.Key, EEventOption.Option1) < pair.Value.OPTION1_TIMES)
                                &&
                                (pair.Value.OPTION2_TIMES == 0 || this.GetSelectOptionsTimes(pair.Key, EEventOption.Option2) < pair.Value.OPTION2_TIMES))
                            {
                                // Kept only while no option with a nonzero threshold has reached
                                // it; a threshold of 0 leaves that option unbounded.
                                ids.Add(pair.Key);
                            }
                            break;
                        // A special event qualifies when some event names it as an option's
                        // follow-up and that option's count has reached its threshold. With a
                        // threshold of 0 the count test always passes.
                        case ECharEventAppearType.Special:
                            foreach (var pair2 in DICT_CHAR_EVENT.Para)
                            {
                                if ((pair.Key == pair2.Value.OPTION1_NEXT_EVENT && this.GetSelectOptionsTimes(pair2.Key, EEventOption.Option1) >= pair2.Value.OPTION1_TIMES)
                                    ||
                                    (pair.Key == pair2.Value.OPTION2_NEXT_EVENT && this.GetSelectOptionsTimes(pair2.Key, EEventOption.Option2) >= pair2.Value.OPTION2_TIMES))
                                {
                                    // The inner break stops at the first match, so the event is
                                    // added once even if several events lead to it.
                                    ids.Add(pair.Key);
                                    break;
                                }
                            }
                            break;
                    }
                }
            }

            // With no candidates the method returns without doing anything.
            if (ids.Count == 0)
                return;
            // Random.Range with int arguments leaves out the upper bound, so the index runs from 0
            // to Count-1.
            eventId = ids[UnityEngine.Random.Range(0, ids.Count)];
        }

        CHAR_EVENT_DATA charEventData = null;
        if (DICT_CHAR_EVENT.Para.TryGetValue(eventId, out charEventData))
        {
            // A negative APPEAR_ITEM_COUNT removes that many of the item from the bag, and zero or
            // more adds it; for example, -3 reduces the item by 3.
            if (charEventData.APPEAR_ITEM_ID > 0)
            {
                if (charEventData.APPEAR_ITEM_COUNT < 0)
                {
                    Singleton<GameSaver>.Instance.Recoder.m_bag.ReduceItem(charEventData.APPEAR_ITEM_ID, Mathf.Abs(charEventData.APPEAR_ITEM_COUNT));
                }
                else
                    Singleton<GameSaver>.Instance.AddItem(charEventData.APPEAR_ITEM_ID, charEventData.APPEAR_ITEM_COUNT);
            }
            // Raised only when the id is in the table; an unknown id does nothing at all.
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EGameEventType.ShakePop, charEventData));
        }
    }
}
