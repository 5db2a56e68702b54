/*
 * Game system that starts the standalone flow: entering it switches the game root to the Login
 * state before the base SysEnter runs, and SysInitial clears SysNeedReady. The other overrides
 * defer to the base class or yield nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class StandAloneInitSys : GameSystem
{
    protected override SysEventData[] GetEventMap()
    {
        return new SysEventData[0];
    }

    void SetupGame()
    {
        // Runs inside SysEnter, so the state switch is requested while this system is still
        // entering.
        GameRoot.SwitchToState(EGameStateType.Login);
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
        ;
    }

    public override bool SysEnter()
    {
        SetupGame();
        return base.SysEnter();
    }

    public override IEnumerator SysEnterCo()
    {
        yield break;
    }

    public override void SysLeave()
    {
        base.SysLeave();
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
