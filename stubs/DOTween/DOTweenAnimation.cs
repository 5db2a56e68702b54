// Stand-in for DOTween Pro's DOTweenAnimation: a tween set up on the component (what it animates, its end value,
// duration, delay), played from code forward or backwards, restarted or rewound. Its start value is what the object
// has when the tween is first played.
using UnityEngine;

namespace DG.Tweening
{
    public enum DOTweenAnimationType { None, LocalMove, Scale, Fade }

    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType = DOTweenAnimationType.None;
        public float duration = 1f;
        public float delay = 0f;
        public Vector3 endValueV3;
        public float endValueFloat;

        Tweener m_tween;

        /// <summary>
        /// Built on first use, never played on its own and kept when done; in DOTween Pro the
        /// component's autoPlay and autoKill are on by default, so its tween plays at once and is
        /// killed on completion.
        /// </summary>
        Tweener Tween
        {
            get
            {
                if (m_tween != null) return m_tween;
                Transform t = transform;
                Vector3 v3 = Vector3.zero;
                float f = 0f;
                CanvasGroup group = GetComponent<CanvasGroup>();
                UnityEngine.UI.Graphic graphic = GetComponent<UnityEngine.UI.Graphic>();
                m_tween = new Tweener(this, duration, () =>
                {
                    if (animationType == DOTweenAnimationType.LocalMove) v3 = t.localPosition;
                    else if (animationType == DOTweenAnimationType.Scale) v3 = t.localScale;
                    else if (animationType == DOTweenAnimationType.Fade) f = group != null ? group.alpha : graphic != null ? graphic.color.a : 1f;
                }, x =>
                {
                    if (animationType == DOTweenAnimationType.LocalMove) t.localPosition = Vector3.LerpUnclamped(v3, endValueV3, x);
                    else if (animationType == DOTweenAnimationType.Scale) t.localScale = Vector3.LerpUnclamped(v3, endValueV3, x);
                    else if (animationType == DOTweenAnimationType.Fade)
                    {
                        float a = Mathf.LerpUnclamped(f, endValueFloat, x);
                        if (group != null) group.alpha = a;
                        else if (graphic != null) { Color c = graphic.color; c.a = a; graphic.color = c; }
                    }
                }) { m_delay = delay, m_autoKill = false };
                m_tween.Rewind();
                return m_tween;
            }
        }

        public void DOPlayForward() { Tween.Play(false); }

        public void DOPlayBackwards() { Tween.Play(true); }

        public void DORestart() { Tween.Restart(); }

        public void DORewind() { Tween.Rewind(); }
    }
}
