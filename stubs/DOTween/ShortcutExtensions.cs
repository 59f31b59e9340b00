// Stands in for DOTween's shortcut and settings extension methods (DOMove, DOScale, DOFade, ..., OnComplete, SetEase).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                return k =>
                {
                    // The strength shrinks linearly to 0 along a fixed sine and cosine path, and
                    // randomness and snapping are ignored; real DOTween shakes in random
                    // directions shaped by randomness and can snap to integers.
                    float a = 2f * MathF.PI * vibrato * k, s = k >= 1f ? 0f : strength * (1f - k);
                    target.localPosition = start + new Vector3(MathF.Sin(a), MathF.Cos(a * 1.3f), 0f) * s;
                };
            }) { ease = Ease.Linear };
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, () => target.alpha, v => target.alpha = v, endValue, duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return To(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration);
        }

        public static Tweener DOPivotX(this RectTransform target, float endValue, float duration)
        {
            return To(target, () => target.pivot.x, v => target.pivot = new Vector2(v, target.pivot.y), endValue, duration);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return To(target, () => target.color, v => target.color = v, endValue, duration);
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        private static Tweener To(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            return new Tweener(target, duration, () => { float a = get(); return k => set(k >= 1f ? end : a + (end - a) * k); });
        }

        private static Tweener To(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            return new Tweener(target, duration, () => { Vector3 a = get(); return k => set(k >= 1f ? end : a + (end - a) * k); });
        }

        private static Tweener To(UnityEngine.Object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color a = get();
                return k => set(k >= 1f ? end : new Color(a.r + (end.r - a.r) * k, a.g + (end.g - a.g) * k, a.b + (end.b - a.b) * k, a.a + (end.a - a.a) * k));
            });
        }
    }
}
