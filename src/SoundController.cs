/*
 * Plays, fades and sets the master volume through a static instance set in Awake; each sound is a
 * child found by name. FadeSound runs a coroutine that lowers the volume once per frame over
 * fadeTime seconds, then stops the source.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour {

	public static SoundController soundController;
	public float fadeTime = 2f;

	void Awake () {
		soundController = this;
	}

	// Each sound is a child AudioSource named after it.
	public void PlaySound(string soundName) {
		transform.FindChild(soundName).audio.Play();
	}

	public void FadeSound(string soundName) {
		StartCoroutine(FadeOut(transform.FindChild(soundName).audio));
	}

	public void SetMasterVolume(float volume) {
		AudioListener.volume = volume;
	}

	private IEnumerator FadeOut(AudioSource source) {
		float startVolume = source.volume;
		float timeCounter = 0f;
		while(timeCounter < fadeTime) {
			timeCounter += Time.deltaTime;
			// Lerp clamps t, so the last step lands on 0 even when timeCounter passes fadeTime.
			source.volume = Mathf.Lerp(startVolume, 0f, timeCounter / fadeTime);
			yield return null;
		}
		source.Stop();
	}
}
