/*
 * Builds a two-level state tree: a root whose systems stay active in every state, and one child
 * state per screen with its own systems. Awake creates one GameObject per system type under this
 * object and initializes them all, and GetGameSystem finds them by type. SwitchToState only
 * records the wanted state. Update starts the Switch coroutine when no switch is running; it
 * leaves the old path's systems, readies and enters the new path's, then tells every active system
 * the change is done. Each frame only active, enabled systems get SysUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of the game: creates every game system as a child of its own object, keeps the state
/// tree, and carries out the state switches that systems ask for, one at a time.
/// </summary>
public class GameRoot : MonoBehaviour
{
    public EGameRootCfgType m_configType = EGameRootCfgType.Game;
    public EGameStateType m_startState = EGameStateType.PreInitial;

    public static EGameRootCfgType ConfigType { get; private set; }
    public static EGameStateType CurState { get; private set; }
    public static EGameStateType PreState { get; private set; }

    /// <summary>
    /// One instance per system type, filled in Awake; it is static so GetGameSystem works without a
    /// reference to this object.
    /// </summary>
    static Dictionary<Type, GameSystem> s_systems = new Dictionary<Type, GameSystem>();
    /// <summary>
    /// Holds at most one pending switch: a second SwitchToState before Update picks up the first
    /// replaces it.
    /// </summary>
    static EGameStateType s_nextState = EGameStateType.None;

    GameState m_root;
    List<GameSystem> m_active = new List<GameSystem>();
    /// <summary>
    /// True while Switch runs; Update keeps any new request pending until it clears.
    /// </summary>
    bool m_switching;

    public static T GetGameSystem<T>() where T : GameSystem
    {
        GameSystem sys;
        s_systems.TryGetValue(typeof(T), out sys);
        // Gives null for a type Awake never created, since TryGetValue leaves sys null and the as
        // cast passes it on.
        return sys as T;
    }

    /// <summary>
    /// Queues the switch; it is carried out on a later frame, after any switch under way.
    /// </summary>
    public static void SwitchToState(EGameStateType state)
    {
        s_nextState = state;
    }

    static GameState State(EGameStateType state, params Type[] systems)
    {
        return new GameState(state, systems, new GameState[0]);
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        ConfigType = m_configType;
        // All three start as None, so the first Switch finds no old path and leaves no system.
        CurState = PreState = s_nextState = EGameStateType.None;
        m_root = new GameState(EGameStateType.Root,
            new Type[] { typeof(EventManager), typeof(NetSys), typeof(TimeManager), typeof(GameTime), typeof(TeacherSys), typeof(InitialGameSys) },
            new GameState[]
            {
                State(EGameStateType.PreInitial, typeof(StandAloneInitSys)),
                State(EGameStateType.Login, typeof(LoginSys)),
                State(EGameStateType.Pay, typeof(PaySys)),
                State(EGameStateType.PayStandAlone, typeof(PayStandAloneSys)),
                State(EGameStateType.Setting, typeof(SettingSys)),
                State(EGameStateType.MainHome, typeof(MainHomeSys), typeof(BattleSys), typeof(LevelBattleSys)),
                State(EGameStateType.Shop, typeof(ShopSys)),
                State(EGameStateType.LevelMap, typeof(LevelMapSys)),
                State(EGameStateType.LevelCustom, typeof(LevelCustomSys)),
                State(EGameStateType.LevelCustomRank, typeof(LevelCustomRankSys)),
                State(EGameStateType.EditorBattle, typeof(LevelCustomEditorBattleSys)),
                State(EGameStateType.RankBattle, typeof(LevelCustomRankBattleSys)),
                State(EGameStateType.StoryBattle, typeof(StoryBattleSys)),
                State(EGameStateType.RoleRank, typeof(RoleRankSys)),
                State(EGameStateType.HandBook, typeof(HandBookSys)),
                State(EGameStateType.Achievement, typeof(AchievementSys)),
                State(EGameStateType.ExchangeShop, typeof(ExchangeShopSys)),
            });

        s_systems.Clear();
        List<GameSystem> all = new List<GameSystem>();
        List<GameState> states = new List<GameState>(m_root.m_childState);
        // Root goes first, so its systems, EventManager among them, are created and initialized
        // before any child state's.
        states.Insert(0, m_root);
        foreach (GameState state in states)
        {
            foreach (Type type in state.m_systems)
            {
                GameObject go = new GameObject(type.Name);
                go.transform.SetParent(transform);
                GameSystem sys = (GameSystem)go.AddComponent(type);
                s_systems[type] = sys;
                all.Add(sys);
            }
        }
        // EventManager is first in the tree, so it is ready before the others register with it.
        foreach (GameSystem sys in all)
        {
            sys.SysInitial();
        }
    }

    /// <summary>
    /// The states from the root down to the given one.
    /// </summary>
    List<GameState> Path(EGameStateType target)
    {
        List<GameState> path = new List<GameState>();
        // The tree has two levels, so the path is the root alone or the root and one child, e.g.
        // Path(Login) is [Root, Login]. An unknown state logs and gives null.
        if (target == EGameStateType.Root)
        {
            path.Add(m_root);
        }
        else
        {
            GameState state = Array.Find(m_root.m_childState, s => s.m_stateType == target);
            if (state == null)
            {
                Debugger.LogError("[GameRoot] no state {0}", target);
                return null;
            }
            path.Add(m_root);
            path.Add(state);
        }
        return path;
    }

    static List<GameSystem> Systems(List<GameState> path)
    {
        List<GameSystem> systems = new List<GameSystem>();
        foreach (GameState state in path)
        {
            foreach (Type type in state.m_systems)
            {
                systems.Add(s_systems[type]);
            }
        }
        return systems;
    }

    void Start()
    {
        SwitchToState(m_startState);
    }

    void Update()
    {
        if (s_nextState != EGameStateType.None && !m_switching)
        {
            EGameStateType next = s_nextState;
            s_nextState = EGameStateType.None;
            StartCoroutine(Switch(next));
        }

        // Iterates a copy, so the loop is unaffected if m_active changes during a SysUpdate.
        foreach (GameSystem sys in m_active.ToArray())
        {
            if (sys.SysEnabled)
            {
                sys.SysUpdate();
            }
        }
    }

    IEnumerator Switch(EGameStateType state)
    {
        List<GameState> path = Path(state);
        if (path == null)
        {
            // An unknown state leaves m_switching false and the current state unchanged.
            yield break;
        }
        m_switching = true;
        Debugger.Log("[GameRoot] switch state {0} -> {1}", CurState, state);

        // The states both paths share stay entered, except the target itself, which is entered
        // again when it is already the current state.
        List<GameState> oldPath = CurState == EGameStateType.None ? new List<GameState>() : Path(CurState);
        // From Login to Shop, Root is shared, so only LoginSys leaves and ShopSys enters. From
        // Shop to Shop the target is excluded from kept, so ShopSys leaves and enters again while
        // Root's systems stay.
        List<GameState> kept = path.FindAll(s => oldPath.Contains(s) && s != path[path.Count - 1]);
        List<GameSystem> keptSystems = Systems(kept);
        List<GameSystem> leaving = Systems(oldPath).FindAll(s => !keptSystems.Contains(s));
        List<GameSystem> entering = Systems(path).FindAll(s => !keptSystems.Contains(s));

        foreach (GameSystem sys in leaving)
        {
            sys._SysLeave();
        }
        // Every leaving system gets _SysLeave before any of them gets SysLastLeave.
        foreach (GameSystem sys in leaving)
        {
            sys.SysLastLeave();
        }

        PreState = CurState;
        CurState = state;
        // m_active moves to the new path before the entering systems are ready, so during the
        // yields below Update already calls them whenever SysEnabled is true.
        m_active = Systems(path);

        foreach (GameSystem sys in entering)
        {
            if (sys.SysNeedReady)
            {
                // Readiness coroutines run one after another; only systems that report
                // SysNeedReady are waited for.
                yield return StartCoroutine(sys.SysReadyCo());
            }
        }
        foreach (GameSystem sys in entering)
        {
            sys.EnableInState = state;
            sys._SysEnter();
        }
        foreach (GameSystem sys in entering)
        {
            // Each SysEnterCo is awaited in turn, after every entering system has had _SysEnter.
            yield return StartCoroutine(sys.SysEnterCo());
        }
        foreach (GameSystem sys in entering)
        {
            sys._EnterFinish();
        }
        foreach (GameSystem sys in m_active)
        {
            // Kept systems are included, so root systems hear of every switch.
            sys.OnStateChangeFinish();
        }

        Debugger.Log("[GameRoot] entered state {0}", state);
        // A request made during the switch is picked up on the next Update after this.
        m_switching = false;
    }

    void OnApplicationQuit()
    {
        foreach (GameSystem sys in m_active)
        {
            sys._SysLeave();
        }
        // Only the active systems are left, but every created system is finalized.
        foreach (GameSystem sys in s_systems.Values)
        {
            sys.SysFinalize();
        }
    }
}
