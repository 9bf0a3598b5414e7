using System;
using System.Collections;
using UnityEngine;

// Stand-in for DOTween's Tween (the DOTween plug-in is not here): a change of a Transform over
// time, stepped by TweenRunner. Start values are read when the delay ends.
namespace DG.Tweening
{
    public class Tween
    {
        internal Transform target;
        internal bool done;
        private float duration;
        private float delay;
        private float elapsed;
        private int loops = 1;
        private Ease ease = Ease.OutQuad;
        private TweenCallback onComplete;
        private Func<Action<float>> begin;
        private Action<float> apply;

        internal Tween(Transform target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            TweenRunner.Add(this);
        }

        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// -1 loops for ever; each incremental loop starts from where the last one ended.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public IEnumerator WaitForCompletion()
        {
            while (!done)
            {
                yield return null;
            }
        }

        internal void Step(float dt)
        {
            if (target == null)
            {
                done = true;
                return;
            }
            elapsed += dt;
            if (elapsed < delay)
            {
                return;
            }
            if (apply == null)
            {
                apply = begin();
            }
            float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
            apply(ease == Ease.Linear ? t : t * (2 - t));
            if (t < 1)
            {
                return;
            }
            if (loops < 0 || --loops > 0)
            {
                elapsed = delay;
                apply = begin();
                return;
            }
            done = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
