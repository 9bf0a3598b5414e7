// Stand-in for UnityEngine.Physics (the physics engine is not here): sphere colliders only.
namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// Every active collider in the layer mask whose sphere touches the sphere swept from origin
        /// along direction for maxDistance, up to results.Length; returns how many were written.
        /// </summary>
        public static int SphereCastNonAlloc(Vector3 origin, float radius, Vector3 direction, RaycastHit[] results, float maxDistance, int layerMask)
        {
            Vector3 sweep = direction.normalized * maxDistance;
            int count = 0;
            foreach (SphereCollider collider in EngineLoop.LiveColliders())
            {
                if (count == results.Length)
                {
                    break;
                }
                if ((layerMask & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 center = collider.transform.position;
                float along = sweep.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(center - origin, sweep) / sweep.sqrMagnitude) : 0;
                if (Vector3.Distance(center, origin + sweep * along) <= radius + collider.WorldRadius)
                {
                    results[count].collider = collider;
                    count++;
                }
            }
            return count;
        }
    }
}
