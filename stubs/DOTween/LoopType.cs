// Stand-in for DOTween's LoopType (the DOTween plug-in is not here).
namespace DG.Tweening
{
    public enum LoopType
    {
        Incremental
    }
}
