// Stand-in for DOTween's TweenCallback (the DOTween plug-in is not here).
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
