using UnityEngine;

// 活动的单元
public class GameCharacter : GameActor
{
    /// <summary>
    /// These replace GameActor's Awake and Start, so no model is loaded here.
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
