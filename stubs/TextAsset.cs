// Stand-in for UnityEngine.TextAsset (the Unity engine is not here).
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }
}
