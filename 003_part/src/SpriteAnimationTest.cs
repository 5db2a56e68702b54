/*
 * Binds play, pause and reset buttons through NGUI's UIEventListener in Start to the matching
 * calls on a DaldanexUVSprite, each skipped when no sprite is assigned.
 */
using UnityEngine;

public class SpriteAnimationTest : MonoBehaviour
{

    public DaldanexUVSprite m_uvSprite;
    public DaldanexButton m_play;
    public DaldanexButton m_pause;
    public DaldanexButton m_reset;

	void Start ()
    {
        UIEventListener.Get(m_play.gameObject).onClick = (x) =>
        {
            Play();
        };

        UIEventListener.Get(m_pause.gameObject).onClick = (x) =>
        {
            Pause();
        };

        UIEventListener.Get(m_reset.gameObject).onClick = (x) =>
        {
            Reset();
        };
	}
	

    void Play()
    {
        if (m_uvSprite != null)
        {
            m_uvSprite.Play();
        }
    }

    void Pause()
    {
        if (m_uvSprite != null)
        {
            m_uvSprite.Pause();
        }
    }

    /// <summary>
    /// Unity also calls a MonoBehaviour's Reset in the editor when the component is added or reset,
    /// so this runs then too.
    /// </summary>
    void Reset()
    {
        if (m_uvSprite != null)
        {
            m_uvSprite.Reset();
        }
    }
}
