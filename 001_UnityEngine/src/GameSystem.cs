/*
 * Base class for the game's subsystems, plus static, lazily cached accessors to the shared ones,
 * each fetched from GameRoot by type on first use. A subsystem supplies its event map through
 * GetEventMap; SysInitial registers those handlers with EventMgr and SysFinalize detaches the same
 * set. Entering runs _SysEnter, which flags SysEntering and calls the SysEnter override, then
 * _EnterFinish, which marks the system enabled; _SysLeave clears that state before calling
 * SysLeave.
 */
using System.Collections;

using UnityEngine;
using System.Collections.Generic;

public class GameSystem : MonoBehaviour
{
    #region general
    static T _GetGameSystem<T>() where T : GameSystem
    {
        return GameRoot.GetGameSystem<T>();
    }

    static EventManager m_eventMgr;
    public static EventManager EventMgr
    {
        get
        {
            // The ?? assignment stores only a non-null result, so while GameRoot has no such
            // system every access retries the lookup; the same holds for each accessor below.
            return m_eventMgr ?? (m_eventMgr = _GetGameSystem<EventManager>());
        }
    }

    static NetSys m_netSys;
    public static NetSys NetSys
    {
        get
        {
            return m_netSys ?? (m_netSys = _GetGameSystem<NetSys>());
        }
    }

    static LoginSys m_loginSys;
    public static LoginSys LoginSys
    {
        get
        {
            return m_loginSys ?? (m_loginSys = _GetGameSystem<LoginSys>());
        }
    }

    static TimeManager m_timeSys;
    public static TimeManager TimeSys
    {
        get
        {
            return m_timeSys ?? (m_timeSys = _GetGameSystem<TimeManager>());
        }
    }

    static InitialGameSys m_initSys;
    public static InitialGameSys InitSys
    {
        get
        {
            return m_initSys ?? (m_initSys = _GetGameSystem<InitialGameSys>());
        }
    }

    static PaySys m_paySys;
    public static PaySys PaySys
    {
        get
        {
            return m_paySys ?? (m_paySys = _GetGameSystem<PaySys>());
        }
    }

    static PayStandAloneSys m_payStandAloneSys;
    public static PayStandAloneSys PayStandAloneSys
    {
        get
        {
            return m_payStandAloneSys ?? (m_payStandAloneSys = _GetGameSystem<PayStandAloneSys>());
        }
    }

    static SettingSys m_settingSys;
    public static SettingSys SettingSys
    {
        get
        {
            return m_settingSys ?? (m_settingSys = _GetGameSystem<SettingSys>());
        }
    }

    static MainHomeSys m_mainHomeSys;
    public static MainHomeSys MainHomeSys
    {
        get
        {
            return m_mainHomeSys ?? (m_mainHomeSys = _GetGameSystem<MainHomeSys>());
        }
    }

    static LevelBattleSys m_levelBattleSys;
    public static LevelBattleSys LevelBattleSys
    {
        get
        {
            return m_levelBattleSys ?? (m_levelBattleSys = _GetGameSystem<LevelBattleSys>());
        }
    }

    string m_name;
    public string Name
    {
        get
        {
            // Cached on first read; GetType gives the runtime subclass, so a NetSys instance
            // reports "NetSys".
            if (m_name == null)
                m_name = GetType().Name;
            return m_name;
        }
    }

    EGameStateType m_enableInState = EGameStateType.None;
    public EGameStateType EnableInState 
    {
        get { return m_enableInState; }
        set { m_enableInState = value; }
    }

    protected virtual SysEventData[] GetEventMap()
    {
        return new SysEventData[0];
    }

    public virtual void SysInitial()
    {
        // GetEventMap is called again in SysFinalize, so an override must return the same keys and
        // handlers each time or some listeners stay attached.
        SysEventData[] map = GetEventMap();
        for (int i = 0; i < map.Length; ++i)
        {
            EventMgr.AddListener(map[i].m_key, map[i].m_handle, gameObject);
        }
    }
    public virtual void SysFinalize()
    {
        // This read goes through the lazy getter, so it retries the GameRoot lookup; with no
        // manager there is nothing to detach.
        if(EventMgr == null)
        {
            return;
        }

        SysEventData[] map = GetEventMap();
        for (int i = 0; i < map.Length; ++i)
        {
            EventMgr.DetachListener(map[i].m_key, map[i].m_handle);
        }
    }

    #region ready

    public bool SysNeedReady { get; protected set; }

    // ready co
    public virtual IEnumerator SysReadyCo()
    {
        yield break;
    }

    protected bool ReadyFinish { get; set; }
    #endregion

    #region enter

    public bool SysEnabled { get; protected set; }
    public bool SysEntering { get; protected set; }

    public bool _SysEnter()
    {
        // Set before the virtual call so a SysEnter override already sees SysEntering as true.
        SysEntering = true;
        return SysEnter();
    }

    public virtual bool SysEnter()
    {
        return false;
    }
    public virtual IEnumerator SysEnterCo()
    {
        yield break;
    }
    public void _EnterFinish()
    {
        SysEnabled = true;
        SysEntering = false;
        // ReadyFinish is reset here so it starts out false again for the next enter.
        ReadyFinish = false;
    }

    public void _SysLeave() 
    {
        // State is cleared before the SysLeave override runs, so the override sees the system as
        // disabled with EnableInState set to None.
        SysEnabled = false;
        EnableInState = EGameStateType.None;
        SysLeave();
    }

    public virtual void SysLeave() { }

    public virtual void SysLastLeave() { }
    #endregion

    public virtual void SysUpdate()
    {

    }

    public virtual void OnStateChangeFinish()
    {

    }

    #endregion
}
