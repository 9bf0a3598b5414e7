using System;
using UnityEngine;

// Stand-in for DOTween's Tweener (the DOTween plug-in is not here): the tween that the DO shortcuts return.
namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Tweener(Transform target, float duration, Func<Action<float>> begin) : base(target, duration, begin)
        {
        }
    }
}
