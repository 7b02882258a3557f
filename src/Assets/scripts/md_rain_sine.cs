/*
 * Plays one clip on four non-looping voices, two panned hard left and two hard right, and restarts
 * each voice when it falls silent at a pitch nudged up or down from another voice's pitch. Start
 * creates and configures the voices. Each frame, Update handles the number-key mute toggles and
 * the M hold key. Then, for each voice, it either starts it or steps its volume up in the clip's
 * first quarter and down in its last quarter. Voices hand over in pairs, 1 with 3 and 2 with 4, so
 * the drifting pitch passes back and forth between the two pairs.
 */
using UnityEngine;
using System.Collections;

public class md_rain_sine : MonoBehaviour {

	public AudioSource aud1;
	public AudioSource aud2;
	public AudioSource aud3;
	public AudioSource aud4;

	public AudioClip sound1;
	public AudioClip sound2;
	
	/// <summary>
	/// One pitch step equals about one hertz on the logging scale below: 0.00022636726 × 4417.6 ≈
	/// 1, so 10 steps move the logged frequency by about 10 Hz.
	/// </summary>
	float oneHertz = 0.00022636726f;
	/// <summary>
	/// Reset to a new value before every voice start, so this initial 7 is never read.
	/// </summary>
	float pitchInc = 7;
	/// <summary>
	/// Only voice 1 reads this, to make its first play start at pitch 1. Voices 1, 3 and 4 clear it
	/// when they start.
	/// </summary>
	bool firstTime = true;
	
	/// <summary>
	/// Set by M and never cleared: voices finish their current play, but none starts again.
	/// </summary>
	bool holdEverything;
	
	/// <summary>
	/// Mute flags only gate restarts, so a voice that is already playing continues through its
	/// fades. Voices 3 and 4 start muted, so 1 and 2 sound first and later hand over to them.
	/// </summary>
	bool aud1Mute;
	bool aud2Mute;
	bool aud3Mute = true;
	bool aud4Mute = true;
	
	int playChance = 99;
	
	int startTime = 1;
	int playTime = 22050;
	
	int seconds;

	float volumeMin;
	/// <summary>
	/// Start overwrites this with 0.85, which becomes the ceiling FadeIn climbs to.
	/// </summary>
	float volumeMax = 0.5f;

	float thisVolume; // set and used for each clip

	void Start () { 
	
		aud1 = gameObject.AddComponent <AudioSource> ();
		aud2 = gameObject.AddComponent <AudioSource> ();
		aud3 = gameObject.AddComponent <AudioSource> ();
		aud4 = gameObject.AddComponent <AudioSource> ();
		
		sound1 = (AudioClip)Resources.Load("Sounds/evteno_rain_sine");
	

		aud1.clip = sound1;
		aud2.clip = sound1;
		aud3.clip = sound1;
		aud4.clip = sound1;

		// Applies to every AudioSource on the object, including any beyond the four added above.
		foreach (var x in GetComponents<AudioSource>())
			{
				x.playOnAwake = false;
				x.loop = false;
				x.reverbZoneMix = 0.0f;
			}

		aud1.panStereo = -1f;
		aud2.panStereo = 1f;
		aud3.panStereo = -1f;
		aud4.panStereo = 1f;

		volumeMin = 0.15f;
		volumeMax = 0.85f;
	}
	
	
	/// <summary>
	/// Raises the volume by a single 0.0001 step and then ends. Update starts a new call on each
	/// frame its fade window holds, so the volume moves one step per frame; going from 0 to 0.85
	/// takes 8500 frames.
	/// </summary>
	public IEnumerator FadeIn (AudioSource aud) {
		aud.volume += 0.0001f;
			yield return new WaitForSeconds(0.001f);
		
			}
			
	public IEnumerator FadeOut (AudioSource aud) {
		aud.volume -= 0.0001f;
			yield return new WaitForSeconds(0.001f);
		
			}
		

	void Update () {
	
			// Keys 1 to 4 flip the matching voice's mute flag on key release.
			if (Input.GetKeyUp(KeyCode.Alpha1)) { if (!aud1Mute) { aud1Mute = true; Debug.Log("aud1 Off"); } 
									else { aud1Mute = false; Debug.Log ("aud1 On"); } }
			if (Input.GetKeyUp(KeyCode.Alpha2)) { if (!aud2Mute) { aud2Mute = true; Debug.Log("aud2 Off"); } 
									else { aud2Mute = false; Debug.Log ("aud2 On"); } }
			if (Input.GetKeyUp(KeyCode.Alpha3)) { if (!aud3Mute) { aud3Mute = true; Debug.Log("aud3 Off"); } 
									else { aud3Mute = false; Debug.Log ("aud3 On");} }
			if (Input.GetKeyUp(KeyCode.Alpha4)) { if (!aud4Mute) { aud4Mute = true; Debug.Log("aud4 Off"); } 
									else { aud4Mute = false; Debug.Log ("aud4 On"); } }
		
			if (Input.GetKeyUp(KeyCode.M)) { holdEverything = true; Debug.Log ("holdEverything enabled, piece should now end gracefully, one hopes"); }

			// Voice 1 restarts only when it is silent, unmuted and not held. It starts at volume
			// 0, and the fade logic below raises it.
			if (!aud1.isPlaying) { if (!aud1Mute && !holdEverything) {
				thisVolume = Random.Range (volumeMin, volumeMax);
				aud1.volume = 0.0f; 
				
					// Random.Range(0,2) gives 0 or 1, and Random.Range(7,14) gives 7 to 13, so the
					// step is ±7 to ±13 units of oneHertz.
					int rateRand = Random.Range(0,2);
						if (rateRand == 0) { pitchInc = -(oneHertz*(Random.Range(7,14))); }
						else if ( rateRand == 1) { pitchInc = (oneHertz)*(Random.Range(7,14));}
			
					// Voice 1 follows voice 3's last pitch. For example, voice 3 at 1.0 plus 10
					// steps gives 1.0022637, which is logged as about 287.18 Hz.
					if(firstTime) { aud1.pitch = 1.0f; }
					else { aud1.pitch = (aud3.pitch + pitchInc);}
				
					// Both branches reduce to 277.18 + (pitch − 1) × 4417.6, treating pitch 1 as
					// 277.18 Hz.
					if (aud1.pitch > 1f) { Debug.Log ("aud1.pitch: " + aud1.pitch + ", which is " + (277.18+(aud1.pitch-1f)*4417.6) + "hz"); }
					else if (aud1.pitch < 1f) { Debug.Log ("aud1.pitch: " + aud1.pitch + ", which is " + (277.18- (1-aud1.pitch)*4417.6) + "hz"); }
					else if (aud1.pitch == 1f) { Debug.Log ("aud1.pitch: " + aud1.pitch + ", which is 277.18hz, the original."); }
			
						aud1.Play();

					Debug.Log ("aud1 has started");
				if (firstTime) { firstTime = false; }
		} } // if not playing and not mute
		
		if (aud1.isPlaying) {
			// The fade-in window is the first quarter of the clip's samples and the fade-out
			// window is the last quarter; in between, the volume holds.
			if(aud1.timeSamples < aud1.clip.samples*0.25f && aud1.volume < volumeMax) { StartCoroutine(FadeIn (aud1)); 
				if (aud1.volume >= volumeMax) { StopCoroutine("FadeIn"); }}
			if(aud1.timeSamples > aud1.clip.samples*0.75f && aud1.volume > 0.0f) { StartCoroutine(FadeOut (aud1));
				// Hand-over: once voice 1 drops below 0.5 while voice 3 is muted, voice 3 is
				// unmuted and voice 1 is muted. Voice 3's start check runs later in this same
				// Update, and voice 1 cannot restart until voice 3 hands back.
				if ( aud1.volume < 0.5f && aud3Mute) {  aud3Mute = false; aud1Mute = true; }
				// Stopping at volume 0 makes the voice silent, so it becomes eligible for the
				// restart check.
				if (aud1.volume <= 0f) { StopCoroutine("FadeOut"); aud1.Stop();  Debug.Log ("aud1 has stopped");}}
		} // if playing

		// 2

		if (!aud2.isPlaying ) {
				
			if (!aud2Mute && !holdEverything) {
			thisVolume = Random.Range (volumeMin, volumeMax);
			aud2.volume = 0.0f;

					int rateRand = Random.Range(0,2);
						if (rateRand == 0) { pitchInc = -(oneHertz*(Random.Range(7,14))); }
						else if ( rateRand == 1) { pitchInc = (oneHertz)*(Random.Range(7,14));}
			
					// Voice 1's block runs first, so a voice 1 started this frame already carries
					// its new pitch.
					aud2.pitch = (aud1.pitch + pitchInc); 	
					if (aud2.pitch > 1f) { Debug.Log ("aud2.pitch: " + aud2.pitch + ", which is " + (277.18+(aud2.pitch-1f)*4417.6) + "hz"); }
					else if (aud2.pitch < 1f) { Debug.Log ("aud2.pitch: " + aud2.pitch + ", which is " + (277.18- (1-aud2.pitch)*4417.6) + "hz"); }
					else if (aud2.pitch == 1f) { Debug.Log ("aud2.pitch: " + aud2.pitch + ", which is 277.18hz, the original."); }
			
					aud2.Play();

					Debug.Log ("aud2 has started");
		} }
		
		if (aud2.isPlaying) {
			if(aud2.timeSamples < aud2.clip.samples*0.25f && aud2.volume < volumeMax) { StartCoroutine(FadeIn (aud2));
				if (aud2.volume >= volumeMax) { StopCoroutine("FadeIn"); }}
			if(aud2.timeSamples > aud2.clip.samples*0.75f && aud2.volume > 0.0f) { StartCoroutine(FadeOut (aud2));
				// Voices 2 and 4 form the second hand-over pair, working the same way as 1 and 3.
				if ( aud2.volume < 0.5f && aud4Mute) {  aud4Mute = false; aud2Mute = true; }
				if (aud2.volume <= 0f) { StopCoroutine("FadeOut"); aud2.Stop();  Debug.Log ("aud2 has stopped");}}
		} // if playing

		// 3
		
		if (!aud3.isPlaying) {

		if (!aud3Mute && !holdEverything) {
			thisVolume = Random.Range (volumeMin, volumeMax);
			aud3.volume = 0.0f;
					
					int rateRand = Random.Range(0,2);
						if (rateRand == 0) { pitchInc = -(oneHertz*(Random.Range(7,14))); }
						else if ( rateRand == 1) { pitchInc = (oneHertz)*(Random.Range(7,14));}
			
					// Voice 3 also derives from voice 1, so each hand-over moves the pitch a
					// further random step.
					aud3.pitch = (aud1.pitch + pitchInc); 	
					
					if (aud3.pitch > 1f) { Debug.Log ("aud3.pitch: " + aud3.pitch + ", which is " + (277.18+(aud3.pitch-1f)*4417.6) + "hz"); }
					else if (aud3.pitch < 1f) { Debug.Log ("aud3.pitch: " + aud3.pitch + ", which is " + (277.18- (1-aud3.pitch)*4417.6) + "hz"); }
					else if (aud3.pitch == 1f) { Debug.Log ("aud3.pitch: " + aud3.pitch + ", which is 277.18hz, the original."); }

					aud3.Play();

					Debug.Log ("aud3 has started");
						if (firstTime) { firstTime = false; }
		} }
		
		if (aud3.isPlaying) {
			if(aud3.timeSamples < aud3.clip.samples*0.25f && aud3.volume < volumeMax) { StartCoroutine(FadeIn (aud3)); 
				if (aud3.volume >= volumeMax) { StopCoroutine("FadeIn"); }}
			if(aud3.timeSamples > aud3.clip.samples*0.75f && aud3.volume > 0.0f) { StartCoroutine(FadeOut (aud3));
				if ( aud3.volume < 0.5f && aud1Mute) {  aud1Mute = false; aud3Mute = true; }
				if (aud3.volume <= 0f) { StopCoroutine("FadeOut"); aud3.Stop();  Debug.Log ("aud3 has stopped");}}
		} // if playing

		// 4

		if (!aud4.isPlaying) {
	
			if (!aud4Mute && !holdEverything) {
			thisVolume = Random.Range (volumeMin, volumeMax);
			aud4.volume = 0.0f;
			
					int rateRand = Random.Range(0,2);
						if (rateRand == 0) { pitchInc = -(oneHertz*(Random.Range(7,14))); }
						else if ( rateRand == 1) { pitchInc = (oneHertz)*(Random.Range(7,14));}
			
					// Voice 4 derives from voice 2, continuing that pair's drift.
					aud4.pitch = (aud2.pitch + pitchInc); 	
					
					if (aud4.pitch > 1f) { Debug.Log ("aud4.pitch: " + aud4.pitch + ", which is " + (277.18+(aud4.pitch-1f)*4417.6) + "hz"); }
					else if (aud4.pitch < 1f) { Debug.Log ("aud4.pitch: " + aud4.pitch + ", which is " + (277.18- (1-aud4.pitch)*4417.6) + "hz"); }
					else if (aud4.pitch == 1f) { Debug.Log ("aud4.pitch: " + aud4.pitch + ", which is 277.18hz, the original."); }
			
					aud4.Play();

					Debug.Log ("aud4 has started");
					if (firstTime) { firstTime = false; }
		} }
		
		if (aud4.isPlaying) {
			if(aud4.timeSamples < aud4.clip.samples*0.25f && aud4.volume < volumeMax) { StartCoroutine(FadeIn (aud4));
				if (aud4.volume >= volumeMax) { StopCoroutine("FadeIn"); }}
			if(aud4.timeSamples > aud4.clip.samples*0.75f && aud4.volume > 0.0f) { StartCoroutine(FadeOut (aud4));
				if ( aud4.volume < 0.5f && aud2Mute) {  aud2Mute = false; aud4Mute = true; }
				if (aud4.volume <= 0f) { StopCoroutine("FadeOut"); aud4.Stop();  Debug.Log ("aud4 has stopped"); }}
		} // if playing
		
	} // update
	
} // class
