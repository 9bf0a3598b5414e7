// Stand-in for UnityEngine.Mathf (the Unity engine is not here).
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0, 1);
        }
    }
}
