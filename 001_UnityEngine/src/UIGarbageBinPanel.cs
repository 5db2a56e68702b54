/*
 * Drives the garbage bin. One tween slides it in and out, another opens and closes it, and a
 * particle effect plays smoke at a given world position.
 */
using UnityEngine;
using System.Collections;

public class UIGarbageBinPanel : MonoBehaviour
{
    [SerializeField]
    private UITweener m_garbageBinShowHideTweener;
    [SerializeField]
    private ParticleSystem m_garbageBinEffect;
    [SerializeField]
    private UITweener m_garbageBinOpenCloseTweener;

    public void ShowPanel()
    {
        m_garbageBinShowHideTweener.PlayForward();
    }

    public void HidePanel()
    {
        m_garbageBinShowHideTweener.PlayReverse();
    }

    public void OpenGarbageBin()
    {
        m_garbageBinOpenCloseTweener.PlayForward();
    }

    public void CloseGarbageBin()
    {
        m_garbageBinOpenCloseTweener.PlayReverse();
    }

    public void PlayGarbageBinSmoke(Vector3 worldPos)
    {
        m_garbageBinEffect.gameObject.SetActive(true);
        m_garbageBinEffect.transform.position = worldPos;
        m_garbageBinEffect.Play();
        // After one main duration of the effect, the coroutine clears the particles, stops the
        // effect and deactivates it.
        StartCoroutine(HideGarbageBinEffect());
    }

    private IEnumerator HideGarbageBinEffect()
    {
        yield return new WaitForSeconds(m_garbageBinEffect.main.duration);
        m_garbageBinEffect.Clear();
        m_garbageBinEffect.Stop();
        m_garbageBinEffect.gameObject.SetActive(false);
    }
}
