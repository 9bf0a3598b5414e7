// Stand-in for UnityEngine.Time (the Unity engine is not here): EngineLoop sets it each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }
}
