using System;

// Stand-in for UnityEngine.AudioSource (the Unity engine is not here): a sound prints its clip's name.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }
}
