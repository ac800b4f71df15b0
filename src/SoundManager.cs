using UnityEngine;

/// <summary>
/// Plays every sound of the game through three sources: single effects, a second channel for
/// voices and announcements, and a looping one for long effects. Kept across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource efxSource;
	public AudioSource efxSource2;
	public AudioSource efxSourceLong;

	public static SoundManager instance = null;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	// Unset inspector clips arrive as null; the source then plays nothing.
	public void PlaySingle(AudioClip clip) {
		efxSource.clip = clip;
		efxSource.Play();
	}

	public void StopSingle() {
		efxSource.Stop();
	}

	public void PlaySingle2(AudioClip clip) {
		efxSource2.clip = clip;
		efxSource2.Play();
	}

	public void PlayChannel2(AudioClip clip) {
		PlaySingle2(clip);
	}

	public void PlayLongEffect(AudioClip clip) {
		efxSourceLong.clip = clip;
		efxSourceLong.loop = true;
		efxSourceLong.Play();
	}

	public void StopLongEffect() {
		efxSourceLong.Stop();
	}
}
