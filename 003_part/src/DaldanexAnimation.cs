using System;
using UnityEngine;

/// <summary>
/// Plays a clip of the Animation on the same object forwards or backwards, and reports the end of
/// the play through OnForwardFinished or OnBackwardFinished. A clip that cannot be found counts as
/// an empty clip: its play ends on the next frame.
/// </summary>
[RequireComponent(typeof(Animation))]
public class DaldanexAnimation : MonoBehaviour
{
    /// <summary>
    /// Forward plays the clip from its start; the other spellings all play it backwards from its
    /// end.
    /// </summary>
    public enum PlayMode
    {
        Forward,
        eForward = Forward,
        Backward,
        BackWard = Backward,
        Backwards = Backward,
        Behind = Backward,
        Reverse = Backward,
        Rewind = Backward,
    }

    public Action OnForwardFinished { get; set; }
    public Action OnBackwardFinished { get; set; }

    private Animation m_animation;
    private string m_clipName;
    private bool m_playing;
    private bool m_forward;

    /// <summary>
    /// Without a clip name the Animation's default clip is played.
    /// </summary>
    public void Play(PlayMode mode, string clipName = null)
    {
        if (m_animation == null)
        {
            m_animation = GetComponent<Animation>();
        }
        if (string.IsNullOrEmpty(clipName) && m_animation.clip != null)
        {
            clipName = m_animation.clip.name;
        }

        m_forward = mode == PlayMode.Forward;
        m_playing = true;
        m_clipName = null;
        AnimationState state = string.IsNullOrEmpty(clipName) ? null : m_animation[clipName];
        if (state != null)
        {
            state.speed = m_forward ? Mathf.Abs(state.speed) : -Mathf.Abs(state.speed);
            m_animation.Play(clipName);
            m_clipName = clipName;
        }
    }

    void Update()
    {
        if (!m_playing || (m_clipName != null && m_animation.IsPlaying(m_clipName)))
        {
            return;
        }

        m_playing = false;
        Action finished = m_forward ? OnForwardFinished : OnBackwardFinished;
        if (finished != null)
        {
            finished();
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
