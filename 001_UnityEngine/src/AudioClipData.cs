/*
 * Holds one sound clip and a play delay in seconds for AudioManager.PlaySoundEffect. SetClipData
 * loads the clip through ResLoader, and keeps the current clip when the path is empty or the load
 * returns null.
 */
using UnityEngine;

public class AudioClipData : MonoBehaviour
{
    public AudioClip m_clip;
    /// <summary>
    /// 延迟
    /// </summary>
    [Range(0f, 2.5f)]
    [Tooltip("延迟多少秒播放")]
    public float m_delay = 0;
    public AudioClipData(string clipPath, float delay = 0)
    {
        SetClipData(clipPath, delay);
    }

    public void SetClipData(string clipPath, float delay = 0)
    {
        if (!string.IsNullOrEmpty(clipPath))
        {
            AudioClip clip = ResLoader.Load<AudioClip>(clipPath);
            if (clip != null)
            {
                m_clip = clip;
            }
        }
        m_delay = delay;
    }
}
