/*
 * Start copies the inspector clips and this object's AudioSource into statics, so any script can
 * play a clip by its array index.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public AudioClip[] Sounds;

    private static AudioClip[] SoundClips;
    private static AudioSource audioSource;

	// Use this for initialization
	void Start () {
        SoundClips = Sounds;
        audioSource = audio;
	}
	

    public static void PlaySound(int ClipId)
    {
        audioSource.clip = SoundClips[ClipId];
        audioSource.Play();
    }
}
