/*
 * Base class for list-item prefabs. On Awake it registers the handlers a subclass returns from
 * GetUIEventMap, and on destroy it detaches them. SetData passes data to the subclass hook
 * SetData_Inherit. Drag events are forwarded to the enclosing ScrollRect so that dragging an item
 * still scrolls its list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// UI预制基类（预制需要实现的UI功能），用于实现一些交互，或一些事件触发
/// 例如：UIToggleBar的标签载体
/// </summary>
public abstract class UIPrefab : TT2_MouseEventBase
{
    /// <summary>
    /// Found on each SetData call and null before it, so drags are not forwarded until data has
    /// been set.
    /// </summary>
    ScrollRect m_sr;
    #region 事件系统

    protected override void Awake()
    {
        base.Awake();
        
        var eventMap = this.GetUIEventMap();
        for (int i = 0; i < eventMap.Length; i++)
        {
            GameSystem.EventMgr.AddListener(eventMap[i].m_key, eventMap[i].m_handle, gameObject);
        }
    }

    void OnDestroy()
    {
        // Detaching builds the map again, so GetUIEventMap must return the same keys and handlers
        // it gave at Awake.
        var eventMap = this.GetUIEventMap();
        for (int i = 0; i < eventMap.Length; i++)
        {
            GameSystem.EventMgr.DetachListener(eventMap[i].m_key, eventMap[i].m_handle);
        }
    }

    protected virtual SysEventData[] GetUIEventMap()
    {
        return new SysEventData[0];
    }

    #endregion 事件系统

    public void SetData(IList datas, int index)
    {
        // The parent ScrollRect is looked up on every call, so an item moved into another list
        // forwards drags to its new list.
        m_sr = transform.GetComponentInParent<ScrollRect>();
        SetData_Inherit(datas, index);
    }

    protected virtual void SetData_Inherit(IList datas, int index)
    {
    }

    public virtual void RefreshUI()
    { 
    }

    /// <summary>
    /// BeginDrag事件响应接口（主要用于滑动列表）
    /// </summary>
    /// <param name="eventData">鼠标事件的响应数据</param>
    protected override void OnBeginDrag_Inherit(PointerEventData eventData)
    {
        if (m_sr != null)
        {
            m_sr.OnBeginDrag(eventData);
        }
    }

    /// <summary>
    /// Drag事件响应接口（主要用于滑动列表）
    /// </summary>
    /// <param name="eventData">鼠标事件的响应数据</param>
    protected override void OnDrag_Inherit(PointerEventData eventData)
    {
        if (m_sr != null)
        {
            m_sr.OnDrag(eventData);
        }
    }

    /// <summary>
    /// EndDrag事件响应接口（主要用于滑动列表）
    /// </summary>
    /// <param name="eventData">鼠标事件的响应数据</param>
    protected override void OnEndDrag_Inherit(PointerEventData eventData)
    {
        if (m_sr != null)
        {
            m_sr.OnEndDrag(eventData);
        }
    }
}
