using UnityEngine;

public partial class UnitySingleton<T> : MonoBehaviour where T : Component
{
    #region 静态
    /// <summary>
    /// Lazily resolves the shared instance: an existing scene component is reused first, and a new
    /// GameObject named after T is created only when none exists.
    /// </summary>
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
                    _instance = obj.AddComponent<T>();
                }
            }
            return _instance;
           

        }
    }

    #endregion
}
