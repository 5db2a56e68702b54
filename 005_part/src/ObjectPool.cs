/*
 * Keeps inactive GameObjects for reuse, in lists keyed by object name. Add parks an object under a
 * root created on first use, resets it to local zero, stops its particle systems and deactivates
 * it. Get returns the first parked object with that name, reactivated, or null if there is none.
 * Names must match exactly, which is why GameResourcesManager strips "(Clone)" from instance
 * names.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : Singleton<ObjectPool>
{
    Dictionary<string, List<GameObject>> m_goList = new Dictionary<string, List<GameObject>>();

    private Transform m_objectPoolTf;
    public Transform ObjectPoolTf
    {
        get
        {
            // Unity's null check is also true for a destroyed root, so a destroyed root is
            // recreated.
            if (m_objectPoolTf == null)
            {
                m_objectPoolTf = new GameObject("ObjectPoolTf").transform;
                m_objectPoolTf.position = Vector3.zero;
            }
            return m_objectPoolTf;
        }

        set
        {
            m_objectPoolTf = value;
        }
    }

    /// <summary>
    /// 添加游戏对象
    /// </summary>
    /// <param name="go"></param>
    public void Add(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (!m_goList.ContainsKey(go.name))
        {
            m_goList[go.name] = new List<GameObject>();
        }

        List<GameObject> list = m_goList[go.name];
        // There is no duplicate check, so adding the same object twice lists it twice.
        list.Add(go);
        go.transform.SetParent(ObjectPoolTf);
        go.transform.localPosition = Vector3.zero;
        // This finds particle systems on the object itself and on its active children, so parked
        // effects stop playing.
        ParticleSystem[] parList = go.GetComponentsInChildren<ParticleSystem>();
        if (parList != null)
        {
            for (int i = 0; i < parList.Length; i++)
            {
                parList[i].Stop();
            }
        }
        go.SetActive(false);
    }

    /// <summary>
    /// 获取游戏对象
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject Get(string name)
    {
        if (m_goList.ContainsKey(name))
        {
            List<GameObject> list = m_goList[name];
            // Objects destroyed elsewhere compare equal to null in Unity and are dropped here, so
            // Get never returns them.
            list.RemoveAll(pooled => pooled == null);
            if (!Helper.IsListNull(list))
            {
                // The oldest parked object is handed out first.
                GameObject child = list[0];
                list.Remove(child);
                child.SetActive(true);
                return child;
            }
            else
            {
                // An emptied list stays in the dictionary under its name.
                return null;
            }
        }
        return null;
    }
}
