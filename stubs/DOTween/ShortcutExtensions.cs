using UnityEngine;

// Stand-in for DOTween's Transform shortcuts (the DOTween plug-in is not here).
namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOKill(this Transform target)
        {
            foreach (Tween tween in TweenRunner.Tweens)
            {
                if (tween.target == target)
                {
                    tween.done = true;
                }
            }
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = Vector3.Lerp(start, Vector3.one * endValue, t);
            });
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.position;
                return t => target.position = Vector3.Lerp(start, endValue, t);
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.position;
                return t => target.position = new Vector3(start.x, start.y + (endValue - start.y) * t, start.z);
            });
        }

        /// <summary>
        /// Adds the rotation bit by bit on top of whatever else turns the transform.
        /// </summary>
        public static Tweener DOBlendableLocalRotateBy(this Transform target, Vector3 byValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float done = 0;
                return t =>
                {
                    Vector3 step = byValue * (t - done);
                    target.localRotation = target.localRotation * Quaternion.Euler(step.x, step.y, step.z);
                    done = t;
                };
            });
        }

        /// <summary>
        /// Turns the transform randomly by up to strength degrees (less and less with fadeOut),
        /// then back to the rotation it started from.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            return new Tweener(target, duration, () =>
            {
                Quaternion start = target.localRotation;
                return t =>
                {
                    float size = t >= 1 ? 0 : strength * (fadeOut ? 1 - t : 1);
                    target.localRotation = start * Quaternion.Euler(Random.Range(-size, size), Random.Range(-size, size), Random.Range(-size, size));
                };
            });
        }
    }
}
