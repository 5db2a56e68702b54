/*
 * Shows a particle highlight on the lucky draw button whenever a draw can be used. ShowLighting
 * asks the saved lucky draw object to refresh its remaining time, keeps that time as a local
 * countdown and plays or hides the particles from CanUse. Update reruns ShowLighting when the
 * countdown passes zero, and a ChangeLuckyDrawTime event reruns it at once. The SroresSystem event
 * shows the button only once the LuckyDraw function is opened. Both listeners are added in Awake
 * and removed in OnDestroy.
 */
using static GameSystem;
using UnityEngine;

public class UILuckyDrawButton : MonoBehaviour
{
    public ParticleSystem m_lighting;
    public CanvasGroup m_canvasGroup;
    ObjLuckyDraw m_obj;
    float m_cdTime;

    void Awake()
    {
        EventMgr.AddListener(EEventType.ChangeLuckyDrawTime, OnLuckyDrawUpdate);
        EventMgr.AddListener(EEventType.SroresSystem, ShowSelf);
        m_obj = Singleton<GameSaver>.Instance.Recoder.m_luckyDraw;
    }

    void Start()
    {
        ShowLighting();
    }

    void Update()
    {
        // A countdown at or below zero means no refresh is pending, so Update does nothing until
        // ShowLighting sets a new positive time.
        if (m_cdTime > 0f)
        {
            m_cdTime -= Time.deltaTime;
            if (m_cdTime <= 0f)
            {
                ShowLighting();
            }
        }
    }

    void OnDestroy()
    {
        EventMgr.DetachListener(EEventType.ChangeLuckyDrawTime, OnLuckyDrawUpdate);
        EventMgr.DetachListener(EEventType.SroresSystem, ShowSelf);
    }

    bool OnLuckyDrawUpdate(IEvent evt)
    {
        ShowLighting();
        return false;
    }

    bool ShowSelf(IEvent evt)
    {
        TT2Helper.SetGameObjectActive(m_canvasGroup, Singleton<GameSaver>.Instance.Recoder.m_systemValue.ContainsFunc(ETeacherOpenFunctionType.LuckyDraw));
        return false;
    }

    void ShowLighting()
    {
        m_obj.UpdateRemainTimeToGetNewLuckyDraw();
        m_cdTime = m_obj.m_remainOnlineTime;
        if (m_obj.CanUse())
        {
            TT2Helper.SetGameObjectActive(m_lighting.gameObject, true);
            m_lighting.Play();
        }
        else
        {
            TT2Helper.SetGameObjectActive(m_lighting.gameObject, false);
        }
    }
}
