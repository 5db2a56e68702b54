// Stand-in for DOTween's Tweener: a value moved from where it is when the tween starts to its end value over a
// duration (eased OutQuad, DOTween's default), on the engine's frame loop: a hidden runner object steps every live
// tween each Update (game time). A tween whose target has been destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        readonly UnityEngine.Object m_target;
        readonly Action m_capture;
        readonly Action<float> m_apply;
        readonly float m_duration;
        internal float m_delay;
        internal bool m_autoKill = true;
        float m_position;
        float m_delayLeft;
        bool m_captured;
        bool m_backwards;
        bool m_playing;
        bool m_killed;

        /// <param name="capture">reads the start value (when the tween first starts)</param>
        /// <param name="apply">sets the value at an eased position from 0 (start) to 1 (end)</param>
        internal Tweener(UnityEngine.Object target, float duration, Action capture, Action<float> apply)
        {
            m_target = target;
            m_duration = duration;
            m_capture = capture;
            m_apply = apply;
        }

        internal bool isComplete { get { return m_backwards ? m_position <= 0f : m_position >= m_duration; } }

        internal void Play(bool backwards)
        {
            if (m_killed) return;
            m_backwards = backwards;
            m_playing = true;
            DOTweenRunner.Add(this);
        }

        internal void Rewind()
        {
            m_playing = false;
            m_position = 0f;
            m_delayLeft = m_delay;
            if (m_captured) m_apply(0f);
        }

        internal void Restart()
        {
            Rewind();
            Play(false);
        }

        /// <summary>One frame; false once the tween is done with (killed).</summary>
        internal bool Step(float dt)
        {
            if (m_killed) return false;
            if (!m_target) { m_killed = true; return false; }
            if (!m_playing) return true;
            if (!m_captured)
            {
                if (m_delayLeft > 0f) { m_delayLeft -= dt; return true; }
                m_capture();
                m_captured = true;
            }
            m_position = Mathf.Clamp(m_position + (m_backwards ? -dt : dt), 0f, m_duration);
            float t = m_duration > 0f ? m_position / m_duration : (m_backwards ? 0f : 1f);
            if (m_duration <= 0f) m_position = m_backwards ? 0f : m_duration;
            m_apply(t * (2f - t));
            if (isComplete)
            {
                m_playing = false;
                if (m_autoKill) m_killed = true;
            }
            return !m_killed;
        }
    }

    /// <summary>The hidden object whose Update steps the tweens.</summary>
    internal class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner s_runner;
        static readonly List<Tweener> s_tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (s_runner == null)
            {
                s_tweens.Clear();
                var go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                DontDestroyOnLoad(go);
                s_runner = go.AddComponent<DOTweenRunner>();
            }
            if (!s_tweens.Contains(tween)) s_tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tweener tween in s_tweens.ToArray())
                if (!tween.Step(Time.deltaTime)) s_tweens.Remove(tween);
        }
    }
}
