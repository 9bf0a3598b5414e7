/*
 * Plays each sound as a one-shot through a single AudioSource, which Init adds to the singleton's
 * own object when the base Awake runs.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds from Resources/Sound.
/// </summary>
public class AudioManager : MonoSingletonBase<AudioManager>
{
    private AudioSource audioSource;

    public override void Init()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(SoundName soundName)
    {
        // The clip is loaded on every call from the enum member's name, so SoundName.Explosion
        // loads "Sound/Explosion".
        audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + soundName));
    }
}
