/*
 * Pairs one sound situation with its list of clips, serializable so Unity shows and saves it
 * inside AudioClipManager's list. Play hands every non-null clip to AudioManager.PlaySoundEffect
 * in one pass, and logs a warning for each null entry or for an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 音效场景对象
/// </summary>
[System.Serializable]//加上此标签在预置对象一有该脚本就会被显示出来
public class AudioClipSceneData
{
    /// <summary>
    /// 音效场景
    /// </summary>
    public AudioClipScene m_audioScene;
    /// <summary>
    /// 音效列表
    /// </summary>
    public List<AudioClip> m_audioClip = new List<AudioClip>();


    public AudioClipSceneData()
    { }
    public AudioClipSceneData(AudioClipScene scene)
    {
        m_audioScene = scene;
    }
    /// <summary>
    /// 播放
    /// </summary>
    public void Play()
    {
        if (m_audioClip != null)
        {
            if (m_audioClip.Count > 0)
            {
                // All clips start in the same call, so several clips in one entry play together
                // rather than one being chosen.
                foreach (AudioClip clip in m_audioClip)
                {
                    if (clip != null)
                    {
                        UnitySingleton<AudioManager>.Instance.PlaySoundEffect(clip);
                    }
                    else
                    {
                        Debugger.LogWarning("[devB]]音效:场景:{0},音效为空", m_audioScene);
                    }
                }
            }
            else
            {
                Debugger.LogWarning("[devB]]音效:场景:{0},没有可以播放的音效");
            }
        }
    }
}
