/*
 * Waiting overlay shown and hidden by the ShowWaitingMask and HideWaitingMask events; it starts
 * hidden and only logs on each change.
 */
using UnityEngine;

/// <summary>
/// Description:等待界面
/// </summary>
public class UIWaitingMask : UIBase
{
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
		{
            new SysEventData((int)EGameEventID.ShowWaitingMask, Show),
            new SysEventData((int)EGameEventID.HideWaitingMask, Hide)
		};
    }

    // Use this for initialization
    protected override void OnStarted()
    {
        Hide(null);
    }

    protected override void OnShowed(IEvent evt)
    {
        Debugger.LogDebug("[devA] Show Waiting Mask!");
    }


    protected override void OnHided(IEvent evt)
    {
        Debugger.LogDebug("[devA] Hide Waiting Mask!");
    }
}
