using UnityEngine;

/// <summary>
/// One object made by ObjectManager: the prefab path it came from, and whether it waits in the pool.
/// </summary>
public class ObjectItem
{
    public string m_path;
    public GameObject m_obj;
    public bool m_isEffect;
    public bool m_inPool;

    public ObjectItem(string path, GameObject obj, bool isEffect)
    {
        m_path = path;
        m_obj = obj;
        m_isEffect = isEffect;
    }
}
