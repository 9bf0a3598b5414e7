// Stand-in for UnityEngine.SphereCollider (the physics engine is not here): a sphere at the
// object's position, its radius scaled by the x of lossyScale.
namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get { return radius * transform.lossyScale.x; }
        }
    }
}
