/*
 * Awake loads four banks of clips from Resources into static arrays. PlaySoundRandom plays one
 * clip of a bank, picked at random, on this object's AudioSource.
 */
using UnityEngine;

/// <summary>
/// The PlayGame scene's sound effects. The banks are the clips in Resources/Sounds/(bank name).
/// </summary>
public class SoundEffect : MonoBehaviour {
	public static SoundEffect Instance;
	public static AudioSource sound;
	public static AudioSource soundwin;
	public static AudioClip[] cb;
	public static AudioClip[] Explosion;
	public static AudioClip[] set;
	public static AudioClip[] ExpBig;

	void Awake () {
		Instance = this;
		cb = Resources.LoadAll<AudioClip>("Sounds/cb");
		Explosion = Resources.LoadAll<AudioClip>("Sounds/Explosion");
		set = Resources.LoadAll<AudioClip>("Sounds/set");
		ExpBig = Resources.LoadAll<AudioClip>("Sounds/ExpBig");
	}

	public void PlaySoundRandom (AudioClip[] clips) {
		AudioSource source = GetComponent<AudioSource>();
		// Range excludes its max, so a bank of four clips gives an index from 0 to 3.
		source.clip = clips[Random.Range(0, clips.Length)];
		source.Play();
	}
}
