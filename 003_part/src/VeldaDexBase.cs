/*
 * Base class for these UI components. Unity's Start stores the enclosing UIRoot and then calls the
 * virtual OnStart, which subclasses override for their own setup. The lookup helpers fetch a
 * component chosen by enum. When it is missing, they log an error that names the subclass through
 * m_name and disable this behaviour. The subclasses here set m_name in Awake, so it is in place
 * before these lookups run.
 */
using System;
using UnityEngine;

public class VeldaDexBase : MonoBehaviour
{
    /// <summary>
    /// Null when no UIRoot is found on this object or its parents.
    /// </summary>
    protected UIRoot m_root;
    /// <summary>
    /// Only used to identify the component in log messages.
    /// </summary>
    protected string m_name = "DaldanexBase - Null";

    void Start()
    {
        // find UIRoot
        m_root = GetComponentInParent<UIRoot>();

        // Called after m_root is set, so overrides can rely on it. The overrides here call
        // base.OnStart first.
        OnStart();
    }

    protected virtual void OnDestroy() { }

    protected virtual void OnStart() { }

    protected UnityEngine.Object GetNGUIComponent(NGUIType type)
    {
        return GetNGUIComponent(type, gameObject);
    }

    protected UnityEngine.Object GetDaldanexBaseUIComponent(DaldanexBaseUIType type)
    {
        return GetDaldanexBaseUIComponent(type, gameObject);
    }

    /// <summary>
    /// Enum values not in the switch log an error and yield null. A null result also disables this
    /// component, which stops its Update, but the caller still receives null and must handle it.
    /// </summary>
    protected UnityEngine.Object GetNGUIComponent(NGUIType type, GameObject go)
    {
        UnityEngine.Object component = null;
        switch (type)
        {
            case NGUIType.UILabel:
                component = go.GetComponent<UILabel>();
                break;
            case NGUIType.UIButton:
                component = go.GetComponent<UIButton>();
                break;
            case NGUIType.UISprite:
                component = go.GetComponent<UISprite>();
                break;
            case NGUIType.UITexture:
                component = go.GetComponent<UITexture>();
                break;
            case NGUIType.UISlider:
                component = go.GetComponent<UISlider>();
                break;
            case NGUIType.UIWidget:
                component = go.GetComponent<UIWidget>();
                break;
            case NGUIType.UIPanel:
                component = go.GetComponent<UIPanel>();
                break;
            case NGUIType.UISpriteAnimation:
                component = go.GetComponent<UISpriteAnimation>();
                break;
            case NGUIType.UIGrid:
                component = go.GetComponent<UIGrid>();
                break;
            case NGUIType.UIInput:
                component = go.GetComponent<UIInput>();
                break;
            case NGUIType.UIToggle:
                component = go.GetComponent<UIToggle>();
                break;
            default:
                Debugger.LogError("[VeldaDex] GetNGUIComponent Type {0} is not support!", type);
                break;
        }

        //if not exist
        if (component == null)
        {
            Debugger.LogError("[VeldaDex] GetNGUIComponent Prefab {0} not have this component!", m_name);
            enabled = false;
        }

        return component;
    }

    protected UnityEngine.Object GetDaldanexBaseUIComponent(DaldanexBaseUIType type, GameObject go)
    {
        UnityEngine.Object component = null;
        switch (type)
        {
            case DaldanexBaseUIType.DaldanexLabel:
                // Unlike the NGUI lookup, this searches this object and then its parents.
                component = go.GetComponentInParent<DaldanexLabel>();
                break;
            default:
                Debugger.LogError("[VeldaDex] GetDaldanexBaseUIComponent Type {0} is not support!", type);
                break;
        }

        //if not exist
        if (component == null)
        {
            Debugger.LogError("[VeldaDex] GetDaldanexBaseUIComponent Prefab {0} not have this component!", m_name);
            enabled = false;
        }

        return component;
    }

    /// <summary>
    /// Only logs a warning and returns false. Unlike the lookups, it leaves the component enabled.
    /// </summary>
    protected bool isComponentValid(UnityEngine.Object component)
    {
        if (component == null)
        {
            Debugger.LogWarning("[VeldaDex] isComponentValid {0}'s component invalid!", m_name);
            return false;
        }
        return true;
    }
}
