/*
 * Runs a battle on a custom map chosen elsewhere. An OnEnterSelectedLevel event supplies the
 * BattleMapController and switches the game to the RankBattle state. SysEnter then attaches a
 * BattleSceneLoader, loads the battle scene together with the success scene, and wires up the win
 * and fail callbacks. Those callbacks report the result to the server and to GameDataManager
 * through the stored map controller, so it must stay set until the battle ends. SysLeave clears
 * the controller and destroys the loader.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelCustomRankBattleSys : GameSystem
{
    /// <summary>
    /// This scene name is checked in OnSceneLoaded and is also passed to the loader as the second
    /// scene to load, so both uses must match.
    /// </summary>
    private const string m_uiSuccessPath = "BattleSuccess";

    /// <summary>
    /// 场景加载器
    /// </summary>
    private BattleSceneLoader m_battleSceneLoader;
    private BattleMapController m_mapController;
    private UISuccess m_uiSuccess;
    private string m_scnBattlePath = "Battle1-1";

    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
        {
            new SysEventData((int)EGameEventID.OnEnterSelectedLevel,OnChallengeCustomMap)
        };
    }

    /// <summary>
    /// Callback handed to the loader in SysEnter; it runs on each scene load and reacts only to the
    /// two scene names tested below.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode sceneMode)
    {
        //场景结算界面的处理
        if (string.Equals(m_uiSuccessPath, scene.name))
        {
            m_uiSuccess = GameObject.FindObjectOfType<UISuccess>();
        }

        //战斗场景中的菜单初始化
        if (string.Equals(scene.name, "Battle"))
        {
            // The menu is shown only once the loader exposes a UIBattle; otherwise this load is
            // ignored.
            UIBattle uiBattle = m_battleSceneLoader.UIBattle;
            if (uiBattle != null)
            {
                GameObject.FindObjectOfType<UIInitilize>().ShowUI();
                GameObject.FindObjectOfType<TileClickShowMessage>().enabled = true;
            }
        }
    }

    private void UnLoadScene()
    {
        m_mapController = null;
        // Destroy removes the loader component that SysEnter added to this object; the next entry
        // adds a new one.
        GameObject.Destroy(m_battleSceneLoader);
    }

    private void OnWinChallenge(LevelSuccessInfo levelSuccessInfo)
    {
        csproto.CSMsgReqBody reqMsg = new csproto.CSMsgReqBody();
        int protocolID = csproto.CSProtoExtension.Construct(reqMsg, typeof(csproto.CSReqPassCustomLevel));
        // MapID comes from the controller stored by OnChallengeCustomMap, and the star count is
        // cast to uint for the message.
        reqMsg.PassCustomLevel.mapId = m_mapController.MapID;
        reqMsg.PassCustomLevel.star = (uint)levelSuccessInfo.Stars;
        GameSystem.NetSys.SendMsg(reqMsg, protocolID, 0);
        UnitySingleton<GameDataManager>.Instance.CustomMapChallengeSuccess(m_mapController.MapName,levelSuccessInfo.Stars);
    }

    private void OnFailChallenge(string failReason)
    {
        SendFailCustomMap();
        UnitySingleton<GameDataManager>.Instance.CustomMapChallengeFailed(m_mapController.MapName, failReason);
    }

    /// <summary>
    /// 发送挑战残局失败消息
    /// </summary>
    private void SendFailCustomMap()
    {
        csproto.CSMsgReqBody reqMsg = new csproto.CSMsgReqBody();
        int protocolID = csproto.CSProtoExtension.Construct(reqMsg, typeof(csproto.CSReqFailCustomMap));
        reqMsg.FailCustomMap.mapID = m_mapController.MapID;
        GameSystem.NetSys.SendMsg(reqMsg, protocolID, 0);
    }

    /// <summary>
    /// The explicit cast throws if the parameter is another type. A null parameter leaves the state
    /// unchanged, but m_mapController is still overwritten with null.
    /// </summary>
    private bool OnChallengeCustomMap(IEvent evt)
    {
        m_mapController = (BattleMapController)evt.GetParam1();
        if (m_mapController != null)
        {
            GameRoot.SwitchToState(EGameStateType.RankBattle);
        }
        return false;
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
        // Order matters: Init must receive the map controller and the scene callback before
        // LoadScene starts loading. The empty array passes no extra scenes.
        m_battleSceneLoader = gameObject.AddComponent<BattleSceneLoader>();
        m_battleSceneLoader.Init(m_mapController,OnSceneLoaded);
        m_battleSceneLoader.LoadScene(m_scnBattlePath,m_uiSuccessPath, new string[0]);
        m_battleSceneLoader.SetBattleWinDelegate(OnWinChallenge);
        m_battleSceneLoader.SetBattleFailDelegate(OnFailChallenge);
        Debugger.LogDebug("[devA] Enter Story Battle Sys");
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
