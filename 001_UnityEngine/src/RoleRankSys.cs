/*
 * Runs the rank screen as a game system. Entering sends an enter-rank request and starts a timeout
 * that Update advances each frame. When the response carries rank data, it is stored, the timeout
 * stops and the rank scene loads along with the reward scene. The sceneLoaded handler then finds
 * UIRoleRank and passes it the stored response. Leaving unsubscribes that handler and drops the
 * stored response, so the scene must load before SysLeave runs for the UI to get its data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using csproto;

public class RoleRankSys : GameSystem {


    const string m_uiRoleRankPath = "RoleRank";

    const string m_uiLevelCustomRewardPath = "RoleRank - Reward";


    private csproto.CSResEnterRankSys m_enterRankSysResp;

    private UIRoleRank m_uiRoleRank;



    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[]
{
            new SysEventData(csproto.CSProtoExtension.GetProtocolID(typeof(csproto.CSResEnterRankSys)), OnRespEnterRoleRank)

        };
    }




    private void LoadScene()
    {
        SceneController.Instance.LoadLevel(m_uiRoleRankPath, LoadSceneMode.Single, new List<string>() { m_uiLevelCustomRewardPath });

        // Removed again in UnLoadScene, which SysLeave calls.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    private void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
        m_enterRankSysResp = null;
    }


    private void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        // sceneLoaded fires for every loaded scene, including the extra reward scene, so only the
        // main rank scene triggers Init.
        if (scene.name == m_uiRoleRankPath)
        {
            m_uiRoleRank = FindObjectOfType<UIRoleRank>();
            if (m_uiRoleRank != null)
            {
                m_uiRoleRank.Init(m_enterRankSysResp);
            }
        }
    }



    private bool m_isWaitingResp = false;
    private float m_waitedTime = 0.0f;
    /// <summary>
    /// Seconds Update waits for the response before showing the network hint.
    /// </summary>
    private float m_waitingRespTime = 10.0f;

    private void EnterRoleRank()
    {
        var req = new csproto.CSMsgReqBody();
        var bodyType = req.Construct(typeof(csproto.CSReqEnterRankSys));
        NetSys.SendMsg(req, bodyType);
        m_isWaitingResp = true;
        m_waitedTime = 0.0f;
    }


    private bool OnRespEnterRoleRank(IEvent evt)
    {
        var res = ((CSMsgResponse)evt.GetParam1()).Body;

        this.m_enterRankSysResp = res.EnterRankSys;
        // A response without EnterRankSys data leaves the timer running, so the hint still appears
        // once the wait runs out.
        if (this.m_enterRankSysResp != null)
        {
            m_isWaitingResp = false;
            m_waitedTime = 0.0f;

            LoadScene();
        }

        return false;
    }



    // Update is called once per frame
    void Update()
    {
        if (m_isWaitingResp)
        {
            // The comparison is strict. At 60 frames per second each step adds about 0.0167, so
            // the hint shows after roughly 600 frames.
            if (m_waitedTime > m_waitingRespTime)
            {
                m_isWaitingResp = false;
                m_waitedTime = 0.0f;
                EventMgr.TriggerEvent(new GameEvent((int)GameEventID.UI.ShowPopHintMsg, "网络好像出了点小问题，再试试吧！"));
            }
            else
            {
                m_waitedTime += Time.deltaTime;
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
        EnterRoleRank();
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
