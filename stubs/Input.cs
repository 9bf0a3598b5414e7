using System.Collections.Generic;

// Stand-in for UnityEngine.Input (the Unity engine is not here): the host sets the axes that the
// input devices would give.
namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled = true;
        private static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxisRaw(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static void SetAxisRaw(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }
}
