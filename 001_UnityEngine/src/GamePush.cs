/*
 * Connects the game to the JPush push service. Start names the GameObject and hands that name to
 * the binding's Init. The private On… methods each take one string, the shape of Unity messages
 * sent to a named object, and they only log what arrives. Alias and tag calls each pass a number
 * drawn from callbackId and log any exception instead of letting it propagate.
 */
using System.Collections.Generic;
using JPush;
using UnityEngine;

public class GamePush : UnitySingleton<GamePush>
{
    /// <summary>
    /// Sequence number handed to each alias or tag call. SetAlias pre-increments it, so the first
    /// alias call gets 1, while the tag calls post-increment, so the first tag call gets 0.
    /// </summary>
    private int callbackId;

    void Start()
    {
        // The name must be set before Init, because Init receives it, and renaming the object
        // later would leave Init holding the old name.
        gameObject.name = "GamePush";
        JPushBinding.Init(gameObject.name);
        JPushBinding.SetDebug(false);
    }

    public void SetAlias(string aliasName)
    {
        try
        {
            JPushBinding.SetAlias(++callbackId, aliasName);
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[GamePush] SetAlias errorMsg:{0}", e.Message);
        }
    }

    /// <summary>
    /// 设置Tag
    /// </summary>
    public void SetTag(string tag)
    {
        try
        {
            // Each tag method wraps its single tag in a one-item list, because the binding takes a
            // list.
            List<string> tags = new List<string> { tag };
            JPushBinding.SetTags(callbackId++, tags);
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[GamePush] SetTag errorMsg:{0}", e.Message);
        }
    }

    /// <summary>
    /// 添加Tag
    /// </summary>
    public void AddTag(string tag)
    {
        try
        {
            List<string> tags = new List<string> { tag };
            JPushBinding.AddTags(callbackId++, tags);
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[GamePush] AddTag errorMsg:{0}", e.Message);
        }
    }

    /// <summary>
    /// 删除Tag
    /// </summary>
    public void DeleteTag(string tag)
    {
        try
        {
            List<string> tags = new List<string> { tag };
            JPushBinding.DeleteTags(callbackId++, tags);
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[GamePush] DeleteTag errorMsg:{0}", e.Message);
        }
    }

    /// <summary>
    /// 清理Tags
    /// </summary>
    public void CleanTags()
    {
        try
        {
            JPushBinding.CleanTags(callbackId++);
        }
        catch (System.Exception e)
        {
            Debugger.LogError("[GamePush] CleanTags errorMsg:{0}", e.Message);
        }
    }

    /// <summary>
    /// The payload is logged as-is; nothing here parses or acts on it.
    /// </summary>
    void OnReceiveMessage(string jsonStr)
    {
        Debugger.Log("[GamePush] recv----message-----" + jsonStr);
    }
    void OnReceiveNotification(string jsonStr)
    {
        Debugger.Log("[GamePush] recv---notification---" + jsonStr);
    }
    void OnOpenNotification(string jsonStr)
    {
        Debugger.Log("[GamePush] recv---openNotification---" + jsonStr);
    }
    void OnJPushTagOperateResult(string result)
    {
        Debugger.Log("[GamePush] JPush tag operate result: " + result);
    }
    void OnJPushAliasOperateResult(string result)
    {
        Debugger.Log("[GamePush] JPush alias operate result: " + result);
    }
    void OnGetRegistrationId(string result)
    {
        Debugger.Log("[GamePush] JPush on get registration Id: " + result);
    }
}
