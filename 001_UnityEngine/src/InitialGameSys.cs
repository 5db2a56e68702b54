/*
 * Game system that forwards the server's CSNotifyUpdateGameCharInfo push to
 * GamePlayer.UpdateCharInfo, which applies it to the saved player record. SysEnter subscribes to
 * Unity's sceneLoaded event and SysLeave unsubscribes, keeping the two paired. SysInitial marks
 * the system as not needing a ready phase.
 */
using csproto;
using System.Collections;
using UnityEngine.SceneManagement;

public class InitialGameSys : GameSystem
{
    public InitialGameSys()
    {
    }
    
    protected override SysEventData[] GetEventMap()
    {
        // Maps the push's protocol ID to its handler.
        return new SysEventData[]
        {
            new SysEventData(CSProtoExtension.GetProtocolID(typeof(CSNotifyUpdateGameCharInfo)), UpdateCharInfo),
        };
    }

    // puzzle: the server's push of a change in the player's record
    bool UpdateCharInfo(IEvent evt)
    {
        // The event's first parameter must be a CSMsgResponse; its body's updateCharInfo is what
        // the player record is updated from.
        Singleton<GamePlayer>.Instance.UpdateCharInfo(((CSMsgResponse)evt.GetParam1()).Body.updateCharInfo);
        return false;
    }
    
    void LoadScene()
    {
        // Each SysEnter adds one subscription and SysLeave removes it. Entering twice without
        // leaving would call OnUILoaded twice per scene.
        SceneManager.sceneLoaded += OnUILoaded;
    }

    void UnLoadScene()
    {
        SceneManager.sceneLoaded -= OnUILoaded;
    }

    void OnUILoaded(Scene scene, LoadSceneMode sceneMode)
    {
        
    }

    public void LoadAccount(CSGamePlayerInfo playerInfo)
    {
    }
    #region System Arch

    public override void SysInitial()
    {
        base.SysInitial();
        // Set after base.SysInitial so this value is the one that stands.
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
        LoadScene();
        return base.SysEnter();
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

    #endregion
}
