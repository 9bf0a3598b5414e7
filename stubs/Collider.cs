// Stand-in for UnityEngine.Collider (the Unity engine is not here).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }
}
