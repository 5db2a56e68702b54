/*
 * Runs a loading screen as a small state machine that SceneChangeController reads through
 * m_loadingSceneState. StartIn moves to InFinish on the next Update and to Stay on the one after;
 * StartOut moves to OutFinish once the slider reaches 1, or at once when no slider is assigned.
 * SetSliderValue tweens the slider over 0.1 seconds, so the value lags each call.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChangeSceneLoaing : MonoBehaviour
{
    public Slider m_loadSlider;
    public ELoadingSceneState m_loadingSceneState;

    private void Awake()
    {
        TT2Helper.SetValue(m_loadSlider,0f);
    }

    private void Update()
    {
        switch (m_loadingSceneState)
        {
            case ELoadingSceneState.StartIn:
                m_loadingSceneState = ELoadingSceneState.InFinish;
                break;
            case ELoadingSceneState.InFinish:
                m_loadingSceneState = ELoadingSceneState.Stay;
                break;
            case ELoadingSceneState.StartOut:
                // Unity's implicit bool check treats a missing or destroyed slider as absent, so
                // no slider means no wait here.
                if (m_loadSlider && m_loadSlider.value<1f)
                {
                    break;
                }
                m_loadingSceneState = ELoadingSceneState.OutFinish;
                break;
        }
    }
    /// <summary>
    /// 开始淡入
    /// </summary>
    public void StartIn()
    {
        m_loadingSceneState = ELoadingSceneState.StartIn;
    }
    /// <summary>
    /// 开始淡出
    /// </summary>
    public void StartOut()
    {
        m_loadingSceneState = ELoadingSceneState.StartOut;
    }

    public void SetSliderValue(float value)
    {
        m_loadSlider.DOValue(value,0.1f);
    }

    public enum ELoadingSceneState
    {
        None,
        StartIn,
        In,
        InFinish,
        Stay,
        StartOut,
        Outing,
        OutFinish
    }
}
