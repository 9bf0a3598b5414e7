// Stand-in for UnityEngine.WaitForSeconds (the Unity engine is not here).
namespace UnityEngine
{
    public class WaitForSeconds : CustomYieldInstruction
    {
        private float endTime;

        public WaitForSeconds(float seconds)
        {
            endTime = Time.time + seconds;
        }

        public override bool keepWaiting
        {
            get { return Time.time < endTime; }
        }
    }
}
