// Stand-in for DOTween's shortcut extensions (ShortcutExtensions for Transform; the UI module's for Image and
// Slider): each starts a tween of that value to endValue over duration, playing at once and dropped when done.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            var t = new Tweener(target, duration, () => start = target.localPosition, f =>
            {
                Vector3 v = Vector3.LerpUnclamped(start, endValue, f);
                if (snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
                target.localPosition = v;
            });
            t.Play(false);
            return t;
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color start = Color.white;
            var t = new Tweener(target, duration, () => start = target.color, f => target.color = Color.Lerp(start, endValue, f));
            t.Play(false);
            return t;
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            var t = new Tweener(target, duration, () => start = target.value, f =>
            {
                float v = Mathf.LerpUnclamped(start, endValue, f);
                target.value = snapping ? Mathf.Round(v) : v;
            });
            t.Play(false);
            return t;
        }
    }
}
