using System.Collections;
using UnityEngine;

public static class FadeAudioSource {

	// Moves the source's volume from where it is to targetVolume over duration seconds, a step each frame.
	public static IEnumerator StartFade(AudioSource audioSource, float duration, float targetVolume)
	{
		float startVolume = audioSource.volume;
		for (float currentTime = 0; currentTime < duration; currentTime += Time.deltaTime)
		{
			audioSource.volume = Mathf.Lerp(startVolume, targetVolume, currentTime / duration);
			yield return null;
		}
		audioSource.volume = targetVolume;
	}
}
