/*
 * A UIBase panel that maps no system events; of its lifecycle hooks only the start hook does
 * anything, and it calls an empty UIEvents method.
 */
using UnityEngine;

public class UIPlayerDetail : UIBase 
{
    #region override
    protected override SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {
        };
    }

    protected override void OnAwaked()
    {
    }

    protected override void OnStarted()
    {
        UIEvents();
    }

    protected override void OnDestroyed()
    {
    }

    protected override void OnShowed(IEvent evt)
    {
    }

    protected override void OnHided(IEvent evt)
    {
    }

    #endregion

    private void UIEvents()
    {
        
    }
}
