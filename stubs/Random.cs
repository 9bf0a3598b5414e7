// Stand-in for UnityEngine.Random (the Unity engine is not here).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random random = new System.Random();

        public static float value
        {
            get { return (float)random.NextDouble(); }
        }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }
    }
}
