// Stand-in for UnityEngine.TrailRenderer (the renderer is not rebuilt: there is no trail to clear).
namespace UnityEngine
{
    public class TrailRenderer : Component
    {
        public void Clear()
        {
        }
    }
}
