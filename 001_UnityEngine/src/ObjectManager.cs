using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the town's scene objects (buildings, floors, people, effects) from their prefabs and keeps the
/// ones handed back, per prefab path, to give them out again. A prefab that is missing (art is an engine
/// asset) gives a blank placeholder named after it; an effect's placeholder carries the ParticleSystem
/// its callers play.
/// </summary>
public class ObjectManager : UnitySingleton<ObjectManager>
{
    /// <summary>
    /// Passed by some callers as the cache size of ReleaseObject.
    /// </summary>
    public enum EObjectType
    {
        E_3D_EFFECT,
        E_3D_EFFECT_BUILDING_HIGHLIGHT,
    }

    Dictionary<string, List<ObjectItem>> m_pool = new Dictionary<string, List<ObjectItem>>();
    Dictionary<GameObject, ObjectItem> m_items = new Dictionary<GameObject, ObjectItem>();

    public GameObject InstantiateObject(EFxType fxType, bool setSceneObj = false)
    {
        if (fxType == EFxType.None)
        {
            return null;
        }
        return Instantiate(FxPath.GetFxPath(fxType), true);
    }

    /// <summary>
    /// setSceneObj: the object belongs to the town scene; every caller parents it itself.
    /// </summary>
    public GameObject InstantiateObject(string path, bool setSceneObj = false)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        return Instantiate(path, false);
    }

    GameObject Instantiate(string path, bool isEffect)
    {
        List<ObjectItem> cached;
        if (m_pool.TryGetValue(path, out cached))
        {
            while (cached.Count > 0)
            {
                ObjectItem item = cached[cached.Count - 1];
                cached.RemoveAt(cached.Count - 1);
                if (item.m_obj == null)
                {
                    continue;
                }
                item.m_inPool = false;
                item.m_obj.transform.SetParent(null);
                item.m_obj.SetActive(true);
                return item.m_obj;
            }
        }

        GameObject obj;
        GameObject prefab = Resources.Load<GameObject>(ResourceManager.ResourcesPath(path));
        if (prefab != null)
        {
            obj = Object.Instantiate(prefab);
            obj.name = prefab.name;
        }
        else
        {
            obj = new GameObject(System.IO.Path.GetFileNameWithoutExtension(path));
            if (isEffect)
            {
                obj.AddComponent<ParticleSystem>();
            }
        }
        m_items[obj] = new ObjectItem(path, obj, isEffect);
        return obj;
    }

    /// <summary>
    /// Hands an object back. maxCacheCount: how many objects of its path are kept (below 0: no limit,
    /// 0: none); one more than that, or destroyCache, destroys it. recycleParent parks it under this
    /// manager, else it stays where it is, inactive.
    /// </summary>
    public void ReleaseObject(GameObject obj, int maxCacheCount = -1, bool destroyCache = false, bool recycleParent = true)
    {
        if (obj == null)
        {
            return;
        }
        ObjectItem item;
        if (!m_items.TryGetValue(obj, out item))
        {
            Destroy(obj);
            return;
        }
        if (item.m_inPool)
        {
            return;
        }
        List<ObjectItem> cached;
        if (!m_pool.TryGetValue(item.m_path, out cached))
        {
            cached = new List<ObjectItem>();
            m_pool.Add(item.m_path, cached);
        }
        if (destroyCache || maxCacheCount == 0 || (maxCacheCount > 0 && cached.Count >= maxCacheCount))
        {
            m_items.Remove(obj);
            Destroy(obj);
            return;
        }
        item.m_inPool = true;
        cached.Add(item);
        obj.SetActive(false);
        if (recycleParent)
        {
            obj.transform.SetParent(transform, false);
        }
    }

    /// <summary>
    /// Destroys every pooled object (scene changes call it); objects in use stay.
    /// </summary>
    public void ClearCache()
    {
        foreach (var pair in m_pool)
        {
            foreach (ObjectItem item in pair.Value)
            {
                m_items.Remove(item.m_obj);
                if (item.m_obj != null)
                {
                    Destroy(item.m_obj);
                }
            }
        }
        m_pool.Clear();
    }
}
