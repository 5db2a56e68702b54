using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the town's assets (sprite atlases, prefabs) by their asset path and keeps them until ClearCache.
/// An asset path ("Assets/AssetBundle/.../Items.spriteatlas") is looked up under Resources without its
/// "Assets/", "Resources/" and extension; a missing asset is null.
/// </summary>
public class ResourceManager : UnitySingleton<ResourceManager>
{
    Dictionary<string, Object> m_cache = new Dictionary<string, Object>();

    public static string ResourcesPath(string path)
    {
        path = path.Replace('\\', '/');
        if (path.StartsWith("Assets/"))
        {
            path = path.Substring("Assets/".Length);
        }
        if (path.StartsWith("Resources/"))
        {
            path = path.Substring("Resources/".Length);
        }
        int dot = path.LastIndexOf('.');
        if (dot > path.LastIndexOf('/'))
        {
            path = path.Substring(0, dot);
        }
        return path;
    }

    public T LoadResource<T>(string path) where T : Object
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        Object res;
        string key = typeof(T).Name + ":" + path;
        if (!m_cache.TryGetValue(key, out res))
        {
            res = Resources.Load<T>(ResourcesPath(path));
            m_cache.Add(key, res);
        }
        return res as T;
    }

    public void ClearCache()
    {
        foreach (var pair in m_cache)
        {
            if (pair.Value != null)
            {
                Resources.UnloadAsset(pair.Value);
            }
        }
        m_cache.Clear();
    }
}
