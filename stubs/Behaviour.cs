// Stand-in for UnityEngine.Behaviour (the Unity engine is not here): a component that can be disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
