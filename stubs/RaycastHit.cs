// Stand-in for UnityEngine.RaycastHit (the physics engine is not here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }
}
