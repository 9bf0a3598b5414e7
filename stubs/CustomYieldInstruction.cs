using System.Collections;

// Stand-in for UnityEngine.CustomYieldInstruction (the Unity engine is not here): a coroutine that
// yields one waits while keepWaiting is true.
namespace UnityEngine
{
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }
}
