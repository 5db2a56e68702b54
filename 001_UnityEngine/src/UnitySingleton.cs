/*
 * Gives component type T one shared instance: Instance returns the cached one, else one found in
 * the scene, else a new one on a fresh GameObject named after T.
 */
using UnityEngine;

public partial class UnitySingleton<T> : MonoBehaviour where T : Component
{
    #region 静态
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<T>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    // DontDestroyOnLoad keeps the created object alive across scene loads.
                    DontDestroyOnLoad(obj);
                    _instance = obj.AddComponent<T>();
                }
            }
            return _instance;
           

        }
    }

    #endregion

    /// <summary>
    /// A scene's instance that wakes before any use becomes the shared one.
    /// </summary>
    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }
}
