/*
 * Runs the player custom-level rank screen as a game system: an LCL_Enter event sends an enter
 * request, and the matching network response is stored and switches the game to the
 * LevelCustomRank state. While a request is pending, m_isWaitingResp and m_waitedTime form a
 * timeout that Update advances every frame, and NoResponse runs if nothing arrives in time.
 * SysEnter loads the rank scene with its additive scenes and hooks sceneLoaded, so OnUILoaded can
 * hand the stored response and m_lastRankType to the UI and raise the daily reward event. SysLeave
 * unhooks that callback and drops the stored data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using csproto;

///系统说明：玩家自定义关卡排行处理类
public class LevelCustomRankSys : GameSystem
{
    //入口
    private const string m_uiLevelCustomEntrancePath = "LevelCustomRank";

    /// <summary>
    /// Found in the loaded scene by OnUILoaded; each stays null if the scene holds no such
    /// component.
    /// </summary>
    private UILevelCustomRank m_uiLevelCustomRank;
    private UILevelCustomRankInfo m_uiLevelCustomRankInfo;
    /// <summary>
    /// The last enter response, set by EnterLevelCustomRankHandler and read by OnUILoaded, so the
    /// UI is initialised with whichever response was stored last.
    /// </summary>
    private CSResEnterCustomLevelRankSys m_enterCustomLevelRankSysResp;

    /// <summary>
    /// Timeout in seconds; m_waitedTime counts up from 0 by Time.deltaTime, and the request is
    /// abandoned once it exceeds this value.
    /// </summary>
    private float m_waitingRespTime = 10.0f;
    private float m_waitedTime = 0.0f;
    private bool m_isWaitingResp = false;

    //任务的奖励
    private List<CSItemInfo> m_dailyMissionRewards;
    //奖励界面
    private UICustomMapRewardReceive m_uiRewardReceive;

    //二级界面
    private const string m_uiLevelCustomLevelDetailPath = "LevelCustomRank - LevelDetail";

    //三级界面
    private const string m_uiLevelCustomCreatePath = "LevelCustom - Create";

    /// <summary>
    /// The rank tab to show when the rank UI opens or is returned to; it is set by the
    /// LCL_RankTypeChanged event.
    /// </summary>
    [HideInInspector]
    public UILevelCustomRankType m_lastRankType;

    protected override SysEventData[] GetEventMap()
    {
        // Routes the enter response protocol ID and three LCL events to their handlers; the
        // response handler acts only while a request is pending.
        return new SysEventData[]
		{
			new SysEventData( CSProtoExtension.GetProtocolID(typeof(CSResEnterCustomLevelRankSys)), EnterLevelCustomRankHandler ),
            new SysEventData( (int)EventArgs.LCL_EditorBatleToRankMenu, ShowLastLevels ),
            new SysEventData( (int)EventArgs.LCL_RankTypeChanged, SetRankType ),
            new SysEventData( (int)EventArgs.LCL_Enter, EnterLevelCustomRankSys ),
		};

    }

    // 进入玩家自定义关卡排行系统 
    private bool EnterLevelCustomRankSys(IEvent evt)
    {
        // A second LCL_Enter during the wait sends nothing and does not restart the timer.
        if (!m_isWaitingResp)
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.NETWORK_CONNECTING));
            CSMsgReqBody reqBody = new CSMsgReqBody();
            int sendResult = reqBody.Construct(typeof(CSReqEnterCustomLevelRankSys));
            GameSystem.NetSys.SendMsg(reqBody, sendResult, 0);

            // The timer is reset only after sending, so UpdateWaitingTimer can time out this
            // request from the next frame on.
            m_waitedTime = 0;
            m_isWaitingResp = true;
        }
        return false;
    }

    //设置关卡排行界面打开后的菜单类型
    private bool SetRankType(IEvent evt)
    {
        // Param1 is unboxed as UILevelCustomRankType; the stored value is used at the next rank UI
        // Init or the next ShowLastLevels call.
        m_lastRankType = (UILevelCustomRankType)evt.GetParam1();
        return true;
    }

    //玩自定义关卡后回到关卡排行界面
    private bool ShowLastLevels(IEvent evt = null)
    {
        // Does nothing before OnUILoaded has found the rank UI; the stored type still applies at
        // the next Init.
        if (m_uiLevelCustomRank != null)
        {
            m_uiLevelCustomRank.ChangeRankType(m_lastRankType);
        }
        return true;
    }

    //进入玩家自定义关卡排行返回处理
    private bool EnterLevelCustomRankHandler(IEvent evt)
    {
        // A response that arrives after a timeout is ignored because the flag is already false.
        if (m_isWaitingResp)
        {
            var respUnpack = (CSMsgResponse)evt.GetParam1();
            var respBody = respUnpack.Body;
            m_enterCustomLevelRankSysResp = respBody.EnterCustomLevelRankSys;

            // A response without the EnterCustomLevelRankSys body leaves the wait and the timer
            // running, so the timeout can still fire.
            if (m_enterCustomLevelRankSysResp != null)
            {
                m_isWaitingResp = false;
                m_waitedTime = 0;

                // Kept separately so that OnUILoaded can raise the reward popup and UnLoadScene
                // can clear the list.
                m_dailyMissionRewards = m_enterCustomLevelRankSysResp.dailyMissionRewards;

                // The state switch happens only after the response is stored, because the UI later
                // initialises from m_enterCustomLevelRankSysResp.
                GameRoot.SwitchToState(EGameStateType.LevelCustomRank);
            }
        }
        return false;
    }

    private void LoadScene()
    {
        // The detail page, the create page and the tips scene load additively on top of the
        // entrance scene, which replaces the current scene through LoadSceneMode.Single.
        List<string> additiveScenes = new List<string>()
        {
            m_uiLevelCustomLevelDetailPath,
            m_uiLevelCustomCreatePath,
            Singleton<CommonConstant>.Instance.TipsSceneName
        };
        Singleton<SceneController>.Instance.LoadLevel(m_uiLevelCustomEntrancePath, LoadSceneMode.Single, additiveScenes, 0f, 0f);
        // sceneLoaded also fires for each additive scene, and OnUILoaded filters those out by
        // name.
        SceneManager.sceneLoaded += new UnityAction<Scene, LoadSceneMode>(OnUILoaded);

        UnitySingleton<AudioManager>.Instance.PlayBGM("music_battle");
    }

    private void UnLoadScene()
    {
        // A new delegate over the same instance method compares equal to the one added in
        // LoadScene, so this removes that subscription.
        SceneManager.sceneLoaded -= new UnityAction<Scene, LoadSceneMode>(OnUILoaded);

        m_enterCustomLevelRankSysResp = null;

        m_dailyMissionRewards.Clear();
        m_dailyMissionRewards = null;
    }

    private void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // Only the entrance scene triggers setup; the additive scenes fire this callback too but
        // are skipped.
        if (scene.name == m_uiLevelCustomEntrancePath)
        {
            m_uiLevelCustomRank = GameObject.FindObjectOfType<UILevelCustomRank>();
            if (m_uiLevelCustomRank != null)
            {
                m_uiLevelCustomRank.Init(m_enterCustomLevelRankSysResp, m_lastRankType);

                // The info panel is looked up and initialised only when the rank UI itself was
                // found.
                m_uiLevelCustomRankInfo = FindObjectOfType<UILevelCustomRankInfo>();
                if (m_uiLevelCustomRankInfo != null)
                {
                    m_uiLevelCustomRankInfo.Init(m_enterCustomLevelRankSysResp);
                }
            }

            //fill reward
            m_uiRewardReceive = GameObject.FindObjectOfType<UICustomMapRewardReceive>();
            if (m_uiRewardReceive != null)
            {
                // The reward event is raised only for a non-empty list and only when a
                // UICustomMapRewardReceive exists; that component listens for LCL_ReceiveReward to
                // show itself.
                if (m_dailyMissionRewards != null && m_dailyMissionRewards.Count > 0)
                {
                    GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.LCL_ReceiveReward, m_dailyMissionRewards));
                }
            }

        }
    }

    void Update()
    {
        UpdateWaitingTimer();
    }

    private void UpdateWaitingTimer()
    {
        if (m_isWaitingResp)
        {
            // With the 10 second limit, a request times out on the first frame after the
            // accumulated deltaTime passes 10.0, not exactly at 10.
            if (m_waitedTime > m_waitingRespTime)
            {
                m_isWaitingResp = false;
                m_waitedTime = 0;

                NoResponse();
            }
            else
            {
                m_waitedTime += Time.deltaTime;
            }
        }
    }

    private void NoResponse()
    {
        // In the rank battle, editor battle or custom level states the game falls back to
        // MainHome. In any other state it raises NETWORK_CONNECT_SUCCESS, matching the
        // NETWORK_CONNECTING raised at send time, and then shows a retry toast.
        if (GameRoot.CurState == EGameStateType.RankBattle || GameRoot.CurState == EGameStateType.EditorBattle || GameRoot.CurState == EGameStateType.LevelCustom)
        {
            GameRoot.SwitchToState(EGameStateType.MainHome);
        }
        else
        {
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.NETWORK_CONNECT_SUCCESS));
            GameSystem.EventMgr.TriggerEvent(new GameEvent((int)EventArgs.ShowToast, "网络好像出了点小问题，再试试吧！"));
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
        // Base leave runs first; then the sceneLoaded hook and the stored response data are
        // released.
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
