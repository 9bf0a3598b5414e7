using System.Collections.Generic;
using UnityEngine;

// Part of the DOTween stand-in (the DOTween plug-in is not here): the hidden object that steps the
// tweens each frame, so they follow the frame loop and go with the world when it is cleared.
namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner runner;
        internal List<Tween> tweens = new List<Tween>();

        internal static List<Tween> Tweens
        {
            get { return runner == null ? new List<Tween>() : runner.tweens; }
        }

        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            runner.tweens.Add(tween);
        }

        private void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.done)
                {
                    tween.Step(Time.deltaTime);
                }
            }
            tweens.RemoveAll(tween => tween.done);
        }
    }
}
