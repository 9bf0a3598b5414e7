// Stand-in for UnityEngine.AudioClip (the Unity engine is not here): a blank placeholder for missing art.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
