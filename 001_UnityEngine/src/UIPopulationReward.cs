/*
 * A claimable population reward that drifts down across the screen. Awake fixes a random start x
 * on the top edge and a random end x on the bottom edge. Update moves the object between them and
 * destroys it on arrival. Clicking it claims the reward once: it is marked received, saved to
 * memory, flown to the UI as an item, a sound plays and m_onReceived runs. The object is destroyed
 * after a click whether or not anything was claimed.
 */
using UnityEngine;
using UnityEngine.UI;
using static GameSystem;
using System;
using DG.Tweening;

public class UIPopulationReward : MonoBehaviour
{
    public Button m_button;
    [NonSerialized]
    public ObjPopulationRewardData m_reward;
    /// <summary>
    /// Optional callback run after a successful claim.
    /// </summary>
    public Action m_onReceived;
    public float m_speed = 1f;
    public float m_widthLimit = 10f;
    public float m_heightOffset = 10f;

    float m_screenHalfWidth;
    float m_screenHalfHeight;
    Vector3 m_fromPos;
    Vector3 m_toPos;
    float m_moveDelta;

    private void Awake()
    {
        m_button.onClick.AddListener(OnClick_ReceivedReward);
        // Both x ends lie within half the screen width less m_widthLimit of the local origin. For
        // example, 1080 px wide with a limit of 10 gives x in [-530, 530].
        m_screenHalfWidth = Screen.width / 2f - m_widthLimit;
        m_screenHalfHeight = Screen.height / 2f;
        m_fromPos = new Vector3(UnityEngine.Random.Range(-m_screenHalfWidth, m_screenHalfWidth), m_screenHalfHeight, 0f);
        m_toPos = new Vector3(UnityEngine.Random.Range(-m_screenHalfWidth, m_screenHalfWidth), -m_screenHalfHeight, 0f);
        transform.localPosition = m_fromPos;
        m_moveDelta = 0f;
    }

    private void Update()
    {
        // Progress rises by deltaTime × m_speed and is clamped to 1, so the fall takes 1 / m_speed
        // seconds (1 s by default). At 1 the y value equals the target, which triggers Hide.
        m_moveDelta = Mathf.Clamp01(m_moveDelta + Time.deltaTime * m_speed);
        transform.localPosition = Vector3.Lerp(m_fromPos, m_toPos, m_moveDelta);
        if(transform.localPosition.y <= m_toPos.y)
        {
            Hide();
        }
    }

    void OnClick_ReceivedReward()
    {
        // A missing or already received reward is not claimed again, but the object is still
        // removed.
        if(m_reward != null && !m_reward.m_isReceived)
        {
            m_reward.Received();
            // The received flag is saved before the item fly and callback run.
            Singleton<GameSaver>.Instance.SaveToMemory();
            EventMgr.TriggerEvent(new UIItemFly_HandlerEventArgs(m_button.transform.position, null, m_reward.m_reward, EAddItemType.ui));
            UnitySingleton<AudioClipManager>.Instance.PlayAudio(AudioClipScene.UpdateResource);
            if(m_onReceived != null)
            {
                m_onReceived.Invoke();
            }
        }
        Hide();
    }

    public void SetReward(ObjPopulationRewardData reward)
    {
        m_reward = reward;
    }

    void Hide()
    {
        Destroy(gameObject);
    }
}
