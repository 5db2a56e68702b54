using UnityEngine;

// 活动的单元
public class GameItem : MonoBehaviour
{
    /// <summary>
    /// Holds no IActor, unlike GameActor; every handler is empty.
    /// </summary>
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Update()
    {

    }
}
