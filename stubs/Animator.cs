// Stand-in for UnityEngine.Animator (the Unity engine is not here; nothing is animated).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1;
    }
}
