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
        if (m_managedTextures == null)
        {
            return;
        }

        for (int i = 0; i < m_managedTextures.Length; ++i)
        {
            var item = m_managedTextures[i];
            if (item != null)
            {
                Resources.UnloadAsset(item);
            }
        }
    }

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
        SysEventData[] eventMap = GetUIEventMap();
        for (int i = 0; i < eventMap.Length; ++i)
        {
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
}
