/*
 * MonoBehaviour wrapper that copies the Inspector path into its IActor in Awake, then has that
 * actor load and instantiate the model in Start.
 */
using UnityEngine;

// 活动的单元
public class GameActor : MonoBehaviour
{
    public IActor Actor
    {
        get { return m_actor; }
    }

    private IActor m_actor = new IActor();

    public string path = "";

    void Awake()
    {
        m_actor.ModelPath = path;
    }

    // Use this for initialization
    void Start()
    {
        m_actor.LoadModel(path);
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
