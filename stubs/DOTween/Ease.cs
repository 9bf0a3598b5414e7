// Stand-in for DOTween's Ease (the DOTween plug-in is not here): OutQuad is the default.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad
    }
}
