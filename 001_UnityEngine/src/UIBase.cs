/*
 * Base component for UI screens. Awake registers the handlers from the virtual GetUIEventMap, tied
 * to this GameObject, and OnDestroy detaches them. Subclasses hook in through the OnAwaked,
 * OnStarted and OnDestroyed methods. Show and Hide switch m_uiObj on or off and then call OnShowed
 * or OnHided. Release unloads the managed textures and sets Destroyed, after which the gameObject
 * property returns null.
 */
using System;
using UnityEngine;

public class UIBase : MonoBehaviour, IDisposable
{
    public bool         m_hasRleaseTexture  = true;

    /// <summary>
    /// rleaseTexture时自动释放的纹理
    /// </summary>
    public Texture2D[]  m_managedTextures;

    /// <summary>
    /// ui object
    /// </summary>
    public GameObject   m_uiObj;

    /// <summary>
    /// 释放托管的纹理
    /// </summary>
    public virtual void ReleaseTexture()
    {
        // No array means nothing to unload, and null entries inside it are skipped.
        if (m_managedTextures == null)
        {
            return;
        }

        for (int i = 0; i < m_managedTextures.Length; ++i)
        {
            var item = m_managedTextures[i];
            if (item != null)
            {
                // Frees the texture asset's data; the array still holds the references.
                Resources.UnloadAsset(item);
            }
        }
    }

    /// <summary>
    /// Hides MonoBehaviour.gameObject without overriding it, so the null after Release applies only
    /// when a caller goes through a UIBase-typed reference.
    /// </summary>
    public GameObject gameObject
    {
        get
        {
            if (Destroyed)
            {
                return null;
            }
            else
            {
                return base.gameObject;
            }
        }
    }

    public bool Destroyed { get; private set; }

    /// <summary>
    /// The game systems' event bus and network, as the screens call them.
    /// </summary>
    protected static EventManager EventMgr
    {
        get { return GameSystem.EventMgr; }
    }

    protected static NetSys NetSys
    {
        get { return GameSystem.NetSys; }
    }

    protected virtual void Release()
    {
        ReleaseTexture();
        Destroyed = true;
    }

    public virtual void Dispose()
    {

    }

    void Awake()
    {
        // The map is rebuilt here and again in OnDestroy. Detaching still matches because
        // delegates made from the same method on the same instance compare equal.
        SysEventData[] eventMap = GetUIEventMap();
        for (int i = 0; i < eventMap.Length; ++i)
        {
            // gameObject here is the property above, which returns the real object because
            // Destroyed is still false during Awake.
            GameSystem.EventMgr.AddListener(eventMap[i].m_key, eventMap[i].m_handle, gameObject);
        }

        OnAwaked();
    }

    void Start()
    {
        OnStarted();
    }

    void OnDestroy()
    {
        SysEventData[] eventMap = GetUIEventMap();
        for (int i = 0; i < eventMap.Length; ++i)
        {
            GameSystem.EventMgr.DetachListener(eventMap[i].m_key, eventMap[i].m_handle);
        }

        OnDestroyed();
    }

    protected virtual SysEventData[] GetUIEventMap()
    {
        return new SysEventData[]
        {

        };
    }

    protected virtual void OnAwaked()
    {

    }

    protected virtual void OnStarted()
    {

    }

    protected virtual void OnDestroyed()
    {

    }

    /// <summary>
    /// Returns true so Show and Hide can be mapped directly as event handlers, as UIAccount does.
    /// </summary>
    public bool Show(IEvent evt = null)
    {
        TT2Helper.SetGameObjectActive(m_uiObj, true);

        OnShowed(evt);

        return true;
    }

    public bool Hide(IEvent evt = null)
    {
        TT2Helper.SetGameObjectActive(m_uiObj, false);

        OnHided(evt);

        return true;
    }

    protected bool IsShow
    {
        get
        {
            if (null == m_uiObj)
            {
                Debugger.LogError("[UIBase] ui obj is null!");
            }
            return m_uiObj.activeSelf;
        }
    }

    protected bool Toggle(IEvent evt)
    {
        // IsShow reads m_uiObj.activeSelf, so the choice follows the object's own active flag, not
        // whether its parents are active.
        if( IsShow )
        {
            Hide(evt);
        }
        else
        {
            Show(evt);
        }

        return true;
    }

    protected virtual void OnShowed(IEvent evt)
    {

    }

    protected virtual void OnHided(IEvent evt)
    {

    }

    // mines: event keys the minesweeper screens name bare (see MinesEvents.cs)
    public const int START_WATCH_AD_TIPS_SHOW = EventName.OnFailedReasonIndicator;
    /// <summary>
    /// These are const, so their values are copied into every place that reads them, and code that
    /// uses them must be recompiled after a change.
    /// </summary>
    public const int START_WATCH_AD_TIPS_HIDE = 20701;
    public const int START_BATTLE_ADD_TIP_CANCLE = EventName.AdDisappear;
    public const int START_BATTLE_REVIVE = EventName.BattleRevival;
    public const int START_BATTLE_READY = 20702;
    public const int START_PVE_DOUBLE_COINS_SHOW = 20703;
    public const int START_PVE_GAME_DOUBLE_COINS = 20704;
    public const int START_PVE_DOUBLE_TIME_SHOW = 20705;
    public const int START_PVE_GAME_ADD_LEVEL = 20706;
    public const int START_PVE_SHOW_FAILED_RESULT = 20707;
    public const int START_RESET_BATTLE = 20708;
    public const int START_SHOW_BATTLE_UI = EventName.Exit;
    public const int START_SHARE_BATTLE_RESULT = EventName.ShareGame;
}
