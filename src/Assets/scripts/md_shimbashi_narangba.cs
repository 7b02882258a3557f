/*
 * Plays random excerpts of one of three clips on a 3D AudioSource, with each object's role chosen
 * by its GameObject name, sound1 to sound13. Start assigns the clip, the pitch table, disabled
 * filters and source settings, and starts a one-second timer that counts elapsed seconds. Each
 * frame, Update handles key toggles and unmutes the object once its staggered start time has
 * passed. When the source is silent and unmuted, Update has a 1-in-99 chance to start an excerpt
 * with a name-based filter and pitch range, a random sample window, a volume and a pan. While
 * playing, it sweeps the pan, fades in over the first quarter of the window, fades out from three
 * quarters and stops at zero volume.
 */
using UnityEngine;

public class md_shimbashi_narangba : MonoBehaviour {

	public AudioSource aud;
	
	public AudioClip sound1;
	public AudioClip sound2;
	public AudioClip sound3;

	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;
	
	private int playTimeQuarter;
	private int playTimeThreeQuarters;
	private float playTimeAsFloat;
	private float playTimeAsFloatQuarter;

	/// <summary>
	/// Pitch multipliers rising from 0.125 to 16. Every sixth entry doubles: indices 0, 6, 12, 18,
	/// 24, 30, 36 and 42 hold 0.125, 0.25, 0.5, 1, 2, 4, 8 and 16, and the index ranges picked in
	/// Update share these end entries.
	/// </summary>
	private float[] quantizedPitches  = new float[43];

	/// <summary>
	/// Never set to false here, so every play starts at volume 0 and depends on the fade
	/// coroutines.
	/// </summary>
	private bool fadeSound = true;
	
	/// <summary>
	/// These flags keep each fade from being started more than once per play. Both reset when a
	/// play starts or stops.
	/// </summary>
	private bool fadeInBegun;
	private bool fadeOutBegun;
	
	private string panDirection;
	private float panInc;
		
	private int seconds;
	private int sound1start; // all sounds will be triggered from this time elapsed
	/// <summary>
	/// Seconds between staggered first starts; see the check in Update.
	/// </summary>
	private int firstTimeWait = 30;
	
	/// <summary>
	/// Starts true for every object except sound1, which is unmuted at the end of Start.
	/// </summary>
	private bool audMute = true;
	
	/// <summary>
	/// This is the exclusive upper bound of Random.Range, so a silent, unmuted object starts with
	/// probability 1/99 each frame.
	/// </summary>
	private int playChance = 99;
	
	private int startTime = 1;
	private int clipLength;
	private int playTime = 22050;

	/// <summary>
	/// Cleared on first play or by the A key. While it is true, the staggered-start check may
	/// unmute the object.
	/// </summary>
	private bool firstTime = true;

	/// <summary>
	/// Latched on by V and never cleared.
	/// </summary>
	private bool forceVolumeDown;

	private string soundName;
	private int soundNameNumber;
	
	private float volumeMin;
	private float volumeMax;

	private float thisVolume; // set and used for each clip

	void Start () {
		
		// Calls tickTock every second, starting one second after Start, so seconds counts whole
		// seconds.
		InvokeRepeating("tickTock", 1f, 1f);
		
		aud = gameObject.AddComponent <AudioSource> ();
		sound1 = (AudioClip)Resources.Load("Sounds/cars-in-narangba-c#-for-grains");
		sound2 = (AudioClip)Resources.Load("Sounds/shimbashi2_mix_for_grains");
		sound3 = (AudioClip)Resources.Load("Sounds/evteno_rain_sine");

		// The object must be named sound1 to sound13. Any other name leaves aud.clip unset, and
		// reading its samples two lines below throws.
		if ( name == "sound1" || name == "sound3" || name == "sound5" || name == "sound7" || name == "sound9") { aud.clip = sound1; }
		else if ( name == "sound2" || name == "sound4" || name == "sound6" || name == "sound8" || name == "sound10" ) { aud.clip = sound2; }
		else if ( name == "sound11" || name == "sound12" || name == "sound13" ) { aud.clip = sound3; }
		
		clipLength = aud.clip.samples;
		
		// Used to stagger first starts; objects with other names keep 0.
		if (name == "sound1") { soundNameNumber = 1; }
		if (name == "sound2") { soundNameNumber = 2; }
		if (name == "sound3") { soundNameNumber = 3; }
		if (name == "sound4") { soundNameNumber = 4; }
		if (name == "sound5") { soundNameNumber = 5; }
		if (name == "sound6") { soundNameNumber = 6; }
		if (name == "sound7") { soundNameNumber = 7; }
		if (name == "sound8") { soundNameNumber = 8; }
		if (name == "sound9") { soundNameNumber = 9; }
		if (name == "sound10") { soundNameNumber = 10; }
		if (name == "sound11") { soundNameNumber = 11; }
		if (name == "sound12") { soundNameNumber = 12; }
		if (name == "sound13") { soundNameNumber = 13; }

		quantizedPitches[ 0] = 0.125f;
		quantizedPitches[ 1] = 0.140625f;
		quantizedPitches[ 2] = 0.15625f;
		quantizedPitches[ 3] = 0.166625f;
		quantizedPitches[ 4] = 0.1875f;
		quantizedPitches[ 5] = 0.208375f;
		quantizedPitches[ 6] = 0.25f;
		quantizedPitches[ 7] = 0.28125f;
		quantizedPitches[ 8] = 0.3125f;
		quantizedPitches[ 9] = 0.33325f;
		quantizedPitches[10] = 0.375f;
		quantizedPitches[11] = 0.41675f;
		quantizedPitches[12] = 0.5f;
		quantizedPitches[13] = 0.5625f;
		quantizedPitches[14] = 0.625f;
		quantizedPitches[15] = 0.666f;
		quantizedPitches[16] = 0.75f;
		quantizedPitches[17] = 0.8335f;
		quantizedPitches[18] = 1f;
		quantizedPitches[19] = 1.125f;
		quantizedPitches[20] = 1.25f;
		quantizedPitches[21] = 1.333f;
		quantizedPitches[22] = 1.5f;
		quantizedPitches[23] = 1.667f;
		quantizedPitches[24] = 2f;
		quantizedPitches[25] = 2.25f;
		quantizedPitches[26] = 2.5f;
		quantizedPitches[27] = 2.666f;
		quantizedPitches[28] = 3f;
		quantizedPitches[29] = 3.334f;
		quantizedPitches[30] = 4f;
		quantizedPitches[31] = 4.5f;
		quantizedPitches[32] = 5f;
		quantizedPitches[33] = 5.332f;
		quantizedPitches[34] = 6f;
		quantizedPitches[35] = 6.668f;
		quantizedPitches[36] = 8f;
		quantizedPitches[37] = 9f;
		quantizedPitches[38] = 10f;
		quantizedPitches[39] = 10.664f;
		quantizedPitches[40] = 12f;
		quantizedPitches[41] = 13.336f;
		quantizedPitches[42] = 16f;


		// Filters start disabled and are enabled by name when the object first plays. Nothing
		// disables them again.
		hpf = gameObject.AddComponent <AudioHighPassFilter> ();
		hpf.enabled = false;

		lpf = gameObject.AddComponent <AudioLowPassFilter> ();
		lpf.enabled = false;

		volumeMin = 0.15f;
		volumeMax = 0.55f;
	
		aud.playOnAwake = false;
		aud.maxDistance = 5555;
		aud.minDistance = 5555;
		aud.loop = false;
		aud.dopplerLevel = 0.0f;
		aud.spatialBlend = 1.0f;
		
		aud.pitch = 1;
		
		aud.reverbZoneMix = 0.0f;
		
		
		fadeSound = true;
		
		if (name == "sound1") { audMute = false; }
	}
	
	public void tickTock () {
        seconds = seconds + 1;
		// Only sound1 logs, so the console gets one line per second.
		if (name == "sound1") { Debug.Log ("secs: " + seconds); }
    }
	
	
	void Update () {
	
			// Each number key toggles only the object whose name matches: 1 to 9 for sound1 to
			// sound9 and 0 for sound10. Objects sound11 to sound13 have no toggle.
			if (Input.GetKeyUp(KeyCode.Alpha1)) { if (name == "sound1") { if (!audMute) { audMute = true; Debug.Log("Sound1 Off"); } 
									else { audMute = false; Debug.Log ("Sound1 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha2)) { if (name == "sound2") { if (!audMute) { audMute = true; Debug.Log("Sound2 Off"); } 
									else { audMute = false; Debug.Log ("Sound2 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha3)) { if (name == "sound3") { if (!audMute) { audMute = true; Debug.Log("Sound3 Off"); } 
									else { audMute = false; Debug.Log ("Sound3 On");} } }
			if (Input.GetKeyUp(KeyCode.Alpha4)) { if (name == "sound4") { if (!audMute) { audMute = true; Debug.Log("Sound4 Off"); } 
									else { audMute = false; Debug.Log ("Sound4 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha5)) { if (name == "sound5") { if (!audMute) { audMute = true; Debug.Log("Sound5 Off"); } 
									else { audMute = false; Debug.Log ("Sound5 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha6)) { if (name == "sound6") { if (!audMute) { audMute = true; Debug.Log("Sound6 Off"); } 
									else { audMute = false; Debug.Log ("Sound6 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha7)) { if (name == "sound7") { if (!audMute) { audMute = true; Debug.Log("Sound7 Off"); } 
									else { audMute = false; Debug.Log ("Sound7 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha8)) { if (name == "sound8") { if (!audMute) { audMute = true; Debug.Log("Sound8 Off"); } 
									else { audMute = false; Debug.Log ("Sound8 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha9)) { if (name == "sound9") { if (!audMute) { audMute = true; Debug.Log("Sound9 Off"); } 
									else { audMute = false; Debug.Log ("Sound9 On"); } } }
			if (Input.GetKeyUp(KeyCode.Alpha0)) { if (name == "sound10") { if (!audMute) { audMute = true; Debug.Log("Sound10 Off"); } 
									else { audMute = false; Debug.Log ("Sound10 On"); } } }
		
			// E and A act on every object, because each instance sees the same key release. A also
			// clears firstTime, which ends the staggered start.
			if (Input.GetKeyUp(KeyCode.E)) { audMute = true; Debug.Log ("All Sounds Off"); }
			if (Input.GetKeyUp(KeyCode.A)) { firstTime = false; audMute = false; Debug.Log ("All Sounds Started"); }
			
			if (Input.GetKeyUp(KeyCode.V)) { if (!forceVolumeDown) { forceVolumeDown = true; Debug.Log ("Force volume down initiated"); } }
		
		
		// sound1start is written only in the sound1 instance, so elsewhere it stays 0 and the
		// threshold is 30 × (n − 1) seconds. For example, sound4 unmutes once seconds exceeds 90,
		// and for sound1 the threshold is 0.
		if (seconds > ((sound1start + firstTimeWait)*(soundNameNumber-1))) { if (firstTime == true) { audMute = false; } }
		
		int panRand = Random.Range (0,2);
		
		int rateRand = Random.Range(0,2);
		
		int filterLowPassRand = Random.Range(0,2);
		int filterHighPassRand = Random.Range(0,2);
		
		// Sets the initial pan direction in case a play starts this frame.
		int upDown = Random.Range (0,2);
		
		
		if (!aud.isPlaying && !audMute) { if (Random.Range(0, playChance) < 1) { // isPlaying
		
			
			// Filter settings are grouped by name pairs. Objects sound11 to sound13 get no filter,
			// and sound9 and sound10 also get full reverb zone mix.
			if (name == "sound1" || name == "sound2") {
				lpf.enabled = true; lpf.cutoffFrequency = 400; lpf.lowpassResonanceQ = 1f; }
			if (name == "sound3" || name == "sound4") {
				lpf.enabled = true; lpf.cutoffFrequency = 1000; lpf.lowpassResonanceQ = 1f; 
				hpf.enabled = true; hpf.cutoffFrequency = 100; hpf.highpassResonanceQ = 1f;}
			if (name == "sound5" || name == "sound6") { 
				lpf.enabled = true; lpf.cutoffFrequency = 6000; lpf.lowpassResonanceQ = 1f; 
				hpf.enabled = true; hpf.cutoffFrequency = 100; hpf.highpassResonanceQ = 1f;}
			if (name == "sound7" || name == "sound8") { 
				lpf.enabled = true; lpf.cutoffFrequency = 10000; lpf.lowpassResonanceQ = 1f; 
				hpf.enabled = true; hpf.cutoffFrequency = 100; hpf.highpassResonanceQ = 1f;}
			if (name == "sound9" || name == "sound10") {
				 hpf.enabled = true; hpf.cutoffFrequency = 2000; hpf.highpassResonanceQ = 1f; aud.reverbZoneMix = 1.0f; }
				
			// Integer Random.Range excludes its upper bound, so (0, 7) picks indices 0 to 6,
			// giving 0.125 to 0.25. The pairs cover successive doublings up to 16, and sound11 to
			// sound13 pick from 0.5 to 2.
			if (name == "sound1" || name == "sound2") { aud.pitch = quantizedPitches[ Random.Range(0, 7)]; }
			if (name == "sound3" || name == "sound4") { aud.pitch = quantizedPitches[ Random.Range(6, 13)]; }
			if (name == "sound5" || name == "sound6") { aud.pitch = quantizedPitches[ Random.Range(12, 19)]; }
			if (name == "sound7" || name == "sound8") { aud.pitch = quantizedPitches[ Random.Range(18, 25)]; }
			if (name == "sound9" || name == "sound10") { aud.pitch = quantizedPitches[ Random.Range(24, quantizedPitches.Length)]; }
			if (name == "sound11" || name == "sound12" || name == "sound13") { aud.pitch = quantizedPitches[ Random.Range(12, 25)]; }
			
				
			fadeInBegun = false;
			fadeOutBegun = false;
				
				
			// Excerpt length in samples. Objects sound1 to sound4 instead use 882000 to 2645999,
			// whatever the clip's length.
			playTime = Random.Range (882000, clipLength);
			
			if (name == "sound1" || name == "sound2" || name == "sound3" || name == "sound4") { playTime = Random.Range (882000, (882000*3)); }
			
			// When playTime still overruns the clip, the next line shortens it. For example,
			// clipLength 2,000,000 with startTime 1,500,000 and playTime 900,000 gives playTime
			// 500,000.
			startTime = Random.Range (1, (clipLength-(playTime+1)));
			
			if (startTime + playTime > clipLength) { playTime = clipLength - startTime; }
			
			// Fade trigger points, as sample offsets from startTime.
			playTimeQuarter = playTime / 4;
			playTimeThreeQuarters = (playTime*3) / 4;
			
			// Converts the excerpt length to seconds using the clip's sample rate; a quarter of it
			// is each fade's duration. For example, 882000 samples at 44100 Hz is 20 s, giving 5 s
			// fades.
			playTimeAsFloat = (float)playTime / aud.clip.frequency;
			playTimeAsFloatQuarter = playTimeAsFloat * 0.25f; 
			
			
			// Fade-in target: 0.15 to 0.55 normally, 0.15 to 0.275 for sound9 and sound10, and a
			// fixed 0.55 for sound1 and sound2.
			thisVolume = Random.Range (volumeMin, volumeMax); if (name == "sound9" || name == "sound10") { thisVolume = Random.Range (volumeMin, volumeMax*0.5f); }
			if (name == "sound1" || name == "sound2") { thisVolume = volumeMax; }
			if (fadeSound) { aud.volume = 0.0f; } else { aud.volume = thisVolume; }
			
			
			aud.panStereo = Random.Range(-1f, 1f);
			
			
			// upDown is 0 or 1, so one direction is always chosen.
			if (upDown == 0) { panDirection = "up"; } else if( upDown == 1) { panDirection = "down"; }
			
			
			if (panDirection == "up") { panInc = 0.01f; }
			else if (panDirection == "down") { panInc = -0.01f; }


			// The seek must come before Play so that playback begins at the chosen sample.
			aud.timeSamples = startTime;
			
			aud.Play();



			// Only the sound1 instance records this; every other instance keeps its own copy at 0.
			if ( name == "sound1" ) { sound1start = seconds; }
			
			if (firstTime == true) { Debug.Log (name + " playing for first time, at: " + seconds + " seconds"); firstTime = false; }

		} } // if !isPlaying etc // end play section ; 
		
		
		//
		//	FADE SECTION 
		//
		
		
		if (aud.isPlaying) { // fade section
		
            // The pan moves 0.01 per frame and reverses at either edge, so it sweeps back and
            // forth while playing.
            aud.panStereo = aud.panStereo + panInc;


			if (panDirection == "up" && aud.panStereo >= 1) { panInc = panInc * -1; panDirection = "down"; } 
				else if (panDirection == "down" && aud.panStereo <= -1) { panInc = panInc * -1; panDirection = "up"; }
			
			
			if (fadeSound) {
			
				// Fade-in starts once per play, toward thisVolume, over a quarter of the excerpt's
				// duration.
				if (aud.timeSamples <= startTime + playTimeQuarter && fadeInBegun == false) { StartCoroutine (FadeAudioSource.StartFade(aud, playTimeAsFloatQuarter, thisVolume)); 
					fadeInBegun = true; }; 						
																
				// Fade-out to 0 starts once playback passes three quarters of the excerpt.
				if (aud.timeSamples > startTime + playTimeThreeQuarters && fadeOutBegun == false) { StartCoroutine (FadeAudioSource.StartFade(aud, playTimeAsFloatQuarter, 0f));
					fadeOutBegun = true; }; 			
					
				// While forceVolumeDown is set, every playing frame starts another 30-second fade
				// to 0 and marks fade-out as begun, so the stop below can fire.
				if (forceVolumeDown) { StartCoroutine (FadeAudioSource.StartFade(aud, 30f, 0f));
					fadeOutBegun = true; }; 	
				
				// Stops only after a fade-out has begun and the volume has reached 0, then clears
				// both flags so the next excerpt fades again.
				if (fadeOutBegun == true && aud.volume <= 0.0f) { aud.Stop(); fadeOutBegun = false; fadeInBegun = false; }									
		
			}
		
		} // is playing
		
	} // update
} // class
