// Stand-in for the DOTween tweening library (DG.Tweening): DORotate and DOMove on a Transform,
// DOColor on an Image or a Text. The value moves to the end value over the duration, frame by
// frame in the engine loop; a running tween counts as waiting.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DORotate(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.eulerAngles;
            Run(target, duration, k => target.eulerAngles = Lerp(from, endValue, k));
        }

        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.position;
            Run(target, duration, k => target.position = Lerp(from, endValue, k));
        }

        public static void DOColor(this Image target, Color endValue, float duration)
        {
            var from = target.color;
            Run(target, duration, k => target.color = Lerp(from, endValue, k));
        }

        public static void DOColor(this Text target, Color endValue, float duration)
        {
            var from = target.color;
            Run(target, duration, k => target.color = Lerp(from, endValue, k));
        }

        private static float Lerp(float a, float b, float k) => a + (b - a) * k;
        private static Vector3 Lerp(Vector3 a, Vector3 b, float k) => new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k));
        private static Color Lerp(Color a, Color b, float k) => new Color(Lerp(a.r, b.r, k), Lerp(a.g, b.g, k), Lerp(a.b, b.b, k), Lerp(a.a, b.a, k));

        // The tween stops when its target is destroyed.
        private static void Run(Component target, float duration, Action<float> apply)
        {
            float elapsed = 0;
            Engine.tweens.Add(() =>
            {
                if (target == null) return false;
                elapsed += Time.deltaTime;
                float k = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
                apply(k);
                return k < 1;
            });
        }
    }
}
