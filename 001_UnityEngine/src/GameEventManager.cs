/*
 * Defines the event object passed to event handlers: an int key plus two untyped parameters, read
 * through IEvent. GameEvent takes the key as an int or an EEventType with up to two parameters;
 * NetEvent carries a network response as its first parameter; SysEvent keys itself by an
 * EEventType and also holds shared int event id constants. GameEventHandle is the handler
 * signature, taking an IEvent and returning bool.
 */
using System;

public interface IEvent
{
    int GetKey();
    object GetParam1();
    object GetParam2();
}

public class GameEvent : IEvent
{
    private int m_key;
    private object m_param1;
    private object m_param2;

    public GameEvent(int k)
    {
        m_key = k;
        m_param1 = null;
        m_param2 = null;
    }

    /// <summary>
    /// Casting the enum keeps EEventType-based and int-based events in one key space, so
    /// GameEvent(EEventType.OnAdFailed) and GameEvent((int)EEventType.OnAdFailed) have the same
    /// key.
    /// </summary>
    public GameEvent(EEventType k) : this((int)k)
    {
    }

    public GameEvent(int k, object p1)
    {
        m_key = k;
        m_param1 = p1;
        m_param2 = null;
    }

    public GameEvent(EEventType k, object p1) : this((int)k, p1)
    {
    }

    public GameEvent(int k, object p1, object p2)
    {
        m_key = k;
        m_param1 = p1;
        m_param2 = p2;
    }

    public int GetKey()
    {
        return m_key;
    }

    public object GetParam1()
    {
        return m_param1;
    }

    public object GetParam2()
    {
        return m_param2;
    }
};

/// <summary>
/// The key is the id given at construction; GetParam1 returns the CSMsgResponse and GetParam2
/// always returns null, so reading the message means casting GetParam1 to CSMsgResponse.
/// </summary>
public class NetEvent : IEvent
{
    int m_eventID;
    CSMsgResponse m_msg;

    public NetEvent(int eventID, CSMsgResponse msg)
    {
        m_eventID = eventID;
        m_msg = msg;
    }

    public int GetKey()
    {
        return m_eventID;
    }

    public object GetParam1()
    {
        return m_msg;
    }

    public object GetParam2()
    {
        return null;
    }
}

public class SysEvent : IEvent
{
    /// <summary>
    /// The event that shows the new-version tips.
    /// </summary>
    public const int ON_SHOW_VERSION_TIPS = 3009;

    private EEventType m_eventType;
    private System.Object m_param1 = null;
    private System.Object m_param2 = null;

    public SysEvent(EEventType eventType)
    {
        m_eventType = eventType;
    }

    public SysEvent(EEventType eventType, System.Object param1, System.Object param2)
    {
        m_eventType = eventType;
        m_param1 = param1;
        m_param2 = param2;
    }

    /// <summary>
    /// The key is the enum's integer value, so a SysEvent and a GameEvent built from the same
    /// EEventType share a key.
    /// </summary>
    public int GetKey()
    {
        return (int)m_eventType;
    }

    public object GetParam1()
    {
        return m_param1;
    }

    public object GetParam2()
    {
        return m_param2;
    }

    // puzzle: event ids that the code-puzzle files read from SysEvent (see EventIdHolders.cs for the others)
    public const int UIMapEditorTileType_Show = 3100;
    /// <summary>
    /// The literal ids in this block run consecutively from 3100 to 3122, so the next unused
    /// literal in the run is 3123; the remaining ids take their values from constants of other
    /// types and are set there.
    /// </summary>
    public const int UIMapEditorTileType_Hide = 3101;
    public const int UIMapEditorPreView_Show = 3102;
    public const int UIMapEditorTileDetailInfo_Show = 3103;
    public const int UIMapEditorTileDetailInfo_Hide = 3104;
    public const int UIMapEditorMenu_Show = 3105;
    public const int UIMapEditorMenu_Hide = 3106;
    public const int UIMapEditorPopUp_Show = 3107;
    public const int UIMapEditorPopUp_Hide = 3108;
    public const int UIMapEditorControl_SaveMap = 3109;
    public const int RestartGame = GameEventID.UIEvent_RestartGame;
    public const int MonsterHasKilled = 3110;
    public const int QuitCustomMap = 3111;
    public const int FailCue = 3112;
    public const int HideShowCustomMapCourtin = EventArgs.LCL_Enter;
    public const int RemakeUICollectableCount = 3113;
    public const int OnClicked_EnterBattle = SystemEventIDType.EnterEditorBattleSys;
    public const int PET_CHANGE_DECORATION = 3114;
    public const int PET_INFO_CHANGE = 3115;
    public const int PET_BUY_NEW = 3116;
    public const int PET_EXCHANGE_CHANGE = EGameEvent.EGameEvent_FittingPet;
    public const int DECORATION_BUY = 3117;
    public const int DECORATION_COUNT_CHANGE = 3118;
    public const int DECORATION_INIT_TYPE_CONTENT = 3119;
    public const int HIDE_DECORATION_DETAIL = 3120;
    public const int ShowUIBattleShare = 3121;
    public const int GetUIBattleShareCapture = GameEventID.UIEvent_ShareGame;
    public const int ShareCompleted = 3122;
}

public delegate bool GameEventHandle(IEvent evt);
