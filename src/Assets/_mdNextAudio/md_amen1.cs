/*
 * Drives one generative audio voice per GameObject, whose name ("sound1" to "sound25") picks both
 * its clip and the behaviour group it belongs to. Start builds the AudioSource and filters, loads
 * the clips and sets group defaults. A once-per-second tickTock advances the per-instance seconds
 * counter that all scheduling in Update reads. Each frame, Update handles key toggles and
 * staggered first unmutes, then runs the group's random trigger: it rerolls pitch, offsets and
 * volume every fourth play, starts the clip at a sample offset and stops it once a sample count
 * has passed. After roughly 720–780 seconds, or on E, the groups mute themselves and sound25 plays
 * one final full chord.
 */
using UnityEngine;

/// <summary>
/// Every instance runs this same script, so all state below is per GameObject; groups coordinate
/// only by reading the same elapsed-seconds count, never each other.
/// </summary>
public class md_amen1 : MonoBehaviour
{
	public AudioSource aud;
	public AudioClip sound1;
	public AudioClip sound2;
	public AudioClip sound3;
	public AudioClip sound4;
	public AudioClip sound5;
	public AudioClip sound6;
	public AudioClip sound7;
	public AudioClip sound8;
	public AudioClip sound9;
	public AudioClip sound10;
	public AudioClip sound11;
	public AudioClip sound12;
	public AudioClip sound13;
	public AudioClip sound14;
	public AudioClip sound15;
	public AudioClip sound16;
	public AudioClip sound17;
	public AudioClip sound18;
	public AudioClip sound19;
	public AudioClip sound20;
	public AudioClip sound21;
	public AudioClip sound22;
	public AudioClip sound23;
	public AudioClip sound24;
	public AudioClip sound25;

	/// <summary>
	/// Gates only the start of a new play, since a clip already playing runs until its stop check.
	/// Starts true, so most voices wait for the staggered unmute in Update; sound23 and sound25
	/// clear it in Start.
	/// </summary>
	bool audMute = true;
	/// <summary>
	/// Whole seconds since Start, advanced by tickTock; every time threshold in Update, such as
	/// silence windows, staggered starts and end mode, is measured in these units.
	/// </summary>
	int seconds;
	int playChance = 999;
	int startTime = 1;
	int muteBeat;
	int playTime = 22050;
	int playTimeNewMax = 44;
	int playTimeNewMin = 4;
	/// <summary>
	/// Starting at 5 makes the very first trigger take the reroll branch (5 becomes 6, which is
	/// over 4). After a reroll it resets to 1, so triggers two, three and four reuse the same
	/// pitch, offsets and volume, and each parameter set covers four plays.
	/// </summary>
	int patternCounter = 5;
	int playChanceOriginal;
	float volumeMin;
	float volumeMax;
	float thisPitch;
	float thisDelay;
	float thisDecayRatio;
	float thisHPF;
	float thisHRes;
	float thisLPF;
	float thisLRes;
	int startTimeMin;
	int clipLength;
	string soundName;
	float thisVolume;
	int thisStartTime;
	int thisPlayTime;
	bool silentMode;
	int silentModeStart;
	int silentModeEnd;
	bool backFromSilent;
	int backFromSilentSeconds;
	bool endMode;
	bool haveSaidEnd;
	/// <summary>
	/// Sample positions used both as start offsets (timeSamples) and as play lengths compared
	/// against timeSamples.
	/// </summary>
	int[] quantizedLengths = new int[9];
	float[] quantizedPitches = new float[8];
	/// <summary>
	/// Echo delays; AudioEchoFilter.delay takes milliseconds.
	/// </summary>
	float[] quantizedDelays = new float[12];
	public AudioEchoFilter dubber;
	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;
	/// <summary>
	/// Stays true until the first reroll. While true, Update keeps forcing the staggered unmute and
	/// the first play is pinned to pitch 1.
	/// </summary>
	bool firstTime = true;

	/// <summary>
	/// All components are created here at runtime rather than taken from the Inspector, so any
	/// Inspector assignment to the public fields is replaced.
	/// </summary>
	void Start ()
	{
		// Calls begin after 1 second and repeat every second, so seconds reaches 10 at about ten
		// seconds in.
		InvokeRepeating("tickTock", 1.0f, 1.0f);
		playChanceOriginal = playChance;
		aud = gameObject.AddComponent<AudioSource>();
		dubber = gameObject.AddComponent<AudioEchoFilter>();
		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		lpf = gameObject.AddComponent<AudioLowPassFilter>();

		// Every instance loads all 25 clips, but only the one matching its GameObject name is put
		// on the AudioSource. A name outside sound1–sound25 leaves aud.clip unset.
		sound1 = Resources.Load("Sounds/md_amen_bassverb01") as AudioClip;		
		sound2 = Resources.Load("Sounds/md_amen_bassverb03_reverse1") as AudioClip;		
		sound3 = Resources.Load("Sounds/md_amen_bassverb03_1") as AudioClip;		
		sound4 = Resources.Load("Sounds/md_amen_bassverb05_reverse") as AudioClip;		
		sound5 = Resources.Load("Sounds/md_amen_bassverb05") as AudioClip;		
		sound6 = Resources.Load("Sounds/md_amen_keen_noise") as AudioClip;		
		sound7 = Resources.Load("Sounds/md_amen_keen_low_only") as AudioClip;		
		sound8 = Resources.Load("Sounds/md_amen_keen_low_noise1") as AudioClip;		
		sound9 = Resources.Load("Sounds/md_amen_no_os1") as AudioClip;		
		sound10 = Resources.Load("Sounds/md_amen_no_os2") as AudioClip;		
		sound11 = Resources.Load("Sounds/md_amen_feedback") as AudioClip;
		sound12 = Resources.Load("Sounds/md_dooow") as AudioClip;
		sound13 = Resources.Load("Sounds/md_out_of_space_001") as AudioClip;
		sound14 = Resources.Load("Sounds/md_out_of_space_002") as AudioClip;
		sound15 = Resources.Load("Sounds/md_out_of_space_003") as AudioClip;
		sound16 = Resources.Load("Sounds/md_out_of_space_004") as AudioClip;
		sound17 = Resources.Load("Sounds/md_out_of_space_005") as AudioClip;
		sound18 = Resources.Load("Sounds/md_out_of_space_006") as AudioClip;
		sound19 = Resources.Load("Sounds/md_out_of_space_007") as AudioClip;
		sound20 = Resources.Load("Sounds/md_out_of_space_008-b") as AudioClip;
		sound21 = Resources.Load("Sounds/md_out_of_space_009") as AudioClip;
		sound22 = Resources.Load("Sounds/md_out_of_space_010-b") as AudioClip;
		sound23 = Resources.Load("Sounds/md_out_of_space_011") as AudioClip;
		sound24 = Resources.Load("Sounds/md_out_of_space_012") as AudioClip;
		sound25 = Resources.Load("Sounds/md_amen_chord1_reverb_stretched") as AudioClip;
		
		if(gameObject.name == "sound1") aud.clip = sound1;
		if(gameObject.name == "sound2") aud.clip = sound2;
		if(gameObject.name == "sound3") aud.clip = sound3;
		if(gameObject.name == "sound4") aud.clip = sound4;
		if(gameObject.name == "sound5") aud.clip = sound5;
		if(gameObject.name == "sound6") aud.clip = sound6;
		if(gameObject.name == "sound7") aud.clip = sound7;
		if(gameObject.name == "sound8") aud.clip = sound8;
		if(gameObject.name == "sound9") aud.clip = sound9;
		if(gameObject.name == "sound10") aud.clip = sound10;
		if(gameObject.name == "sound11") aud.clip = sound11;
		if(gameObject.name == "sound12") aud.clip = sound12;
		if(gameObject.name == "sound13") aud.clip = sound13;
		if(gameObject.name == "sound14") aud.clip = sound14;
		if(gameObject.name == "sound15") aud.clip = sound15;
		if(gameObject.name == "sound16") aud.clip = sound16;
		if(gameObject.name == "sound17") aud.clip = sound17;
		if(gameObject.name == "sound18") aud.clip = sound18;
		if(gameObject.name == "sound19") aud.clip = sound19;
		if(gameObject.name == "sound20") aud.clip = sound20;
		if(gameObject.name == "sound21") aud.clip = sound21;
		if(gameObject.name == "sound22") aud.clip = sound22;
		if(gameObject.name == "sound23") aud.clip = sound23;
		if(gameObject.name == "sound24") aud.clip = sound24;
		if(gameObject.name == "sound25") aud.clip = sound25;
		
		startTimeMin = 1;
		startTime = startTimeMin;
		volumeMin = 0.15f;
		volumeMax = 0.45f;
		
		// quantized lengths
		quantizedLengths [0] = 1;
		// Index 0 holds 1 rather than 0, and the rolls treat it specially: start offsets may pick
		// it, but play lengths roll from index 1, so a play never lasts just one sample.
		quantizedLengths [1] = 23625;
		quantizedLengths [2] = 47250;
		quantizedLengths [3] = 70875;
		quantizedLengths [4] = 94500;
		quantizedLengths [5] = 189000;
		quantizedLengths [6] = 283500;
		quantizedLengths [7] = 378000;
		quantizedLengths [8] = 756000;
		
		// Rolls start from index 3 or 4 and so use only 0.5 and above; index 0 to 2 are never
		// picked by the shown code.
		quantizedPitches [0] = 0.0125f;
		quantizedPitches [1] = 0.125f;
		quantizedPitches [2] = 0.25f;
		quantizedPitches [3] = 0.5f;
		quantizedPitches [4] = 1.0f;
		quantizedPitches [5] = 2.0f;
		quantizedPitches [6] = 4.0f;
		quantizedPitches [7] = 8.0f;
		
		quantizedDelays [0] = 1607.143f;
		quantizedDelays [1] = 1071.429f;
		quantizedDelays [2] = 803.571f;
		quantizedDelays [3] = 535.714f;
		quantizedDelays [4] = 401.786f;
		quantizedDelays [5] = 357.143f;
		quantizedDelays [6] = 267.857f;
		quantizedDelays [7] = 200.893f;
		quantizedDelays [8] = 178.571f;
		quantizedDelays [9] = 133.929f;
		quantizedDelays [10] = 89.286f;
		quantizedDelays [11] = 66.964f;
		
		// No looping: each play ends either at the clip's end or at the sample-count stop check in
		// Update.
		aud.playOnAwake = false;
		aud.maxDistance = 5555f;
		aud.minDistance = 5555f;
		aud.loop = false;
		aud.dopplerLevel = 0.0f;
		// Fully 3D output with Doppler off; equal min and max distance of 5555 fix the rolloff
		// range.
		aud.spatialBlend = 1f;
		aud.pitch = 1f;		
		dubber.enabled = false;
		hpf.enabled = false;
		lpf.enabled = false;

		// Group defaults. The echo filter is enabled for sound6–12 and sound17–22, the low-pass
		// filter only for sound23, and reverb-zone mix is 1 only for sound23 and sound25. The
		// high-pass filter stays off for every name.
		if (gameObject.name == "sound1" || gameObject.name == "sound2" || gameObject.name == "sound3" || 
			gameObject.name == "sound4" || gameObject.name == "sound5") {
			aud.reverbZoneMix = 0.0f;
			dubber.enabled = false;
			hpf.enabled = false;
			lpf.enabled = false;
		}
		else if (gameObject.name == "sound6" || gameObject.name == "sound7" || gameObject.name == "sound8" || 
			gameObject.name == "sound9" || gameObject.name == "sound10" || gameObject.name == "sound11") {
			dubber.enabled = true;
			aud.reverbZoneMix = 0.0f;
			hpf.enabled = false;
			lpf.enabled = false;
		}
		else if (gameObject.name == "sound12" || gameObject.name == "sound17" || gameObject.name == "sound18" || 
			gameObject.name == "sound19" || gameObject.name == "sound20" || gameObject.name == "sound21" || 
			gameObject.name == "sound22") {
			dubber.enabled = true;
			aud.reverbZoneMix = 0.0f;
			hpf.enabled = false;
			lpf.enabled = false;
		}
		else if (gameObject.name == "sound13" || gameObject.name == "sound14" || 
			gameObject.name == "sound15" || gameObject.name == "sound16" || 
			gameObject.name == "sound24") {
			dubber.enabled = false;
			aud.reverbZoneMix = 0.0f;
			hpf.enabled = false;
			lpf.enabled = false;
		}
		else if (gameObject.name == "sound23") {
			audMute = false;
			dubber.enabled = false;
			aud.reverbZoneMix = 1.0f;
			hpf.enabled = false;
			lpf.enabled = true;
		}
		else if (gameObject.name == "sound25") {
			audMute = false;
			dubber.enabled = false;
			aud.reverbZoneMix = 1.0f;
			hpf.enabled = false;
			lpf.enabled = false;
		}	
	}
		
	/// <summary>
	/// Called by InvokeRepeating. Only sound1 logs, every 10 seconds, so the log is not repeated by
	/// every voice.
	/// </summary>
	public void tickTock ()
	{
		seconds++;
		if (gameObject.name == "sound1" && seconds % 10 == 0) Debug.Log (seconds.ToString() + " seconds.");
	} 
	
		
		
	/// <summary>
	/// Order matters within a frame: end-mode check, key toggles, staggered unmutes, the sound25
	/// final chord, then the group trigger and stop logic. Each group block re-mutes its voice
	/// first when endMode is set, which overrides any unmute made earlier in the frame.
	/// </summary>
	void Update () {
		// keep track of world time	
		if(seconds > Random.Range(720,780)) endMode = true;
		
		// mute listener
		if(Input.GetKeyUp(KeyCode.Alpha1)) {
			// Keys 1, 2 and 3 flip audMute for the bassverb, keen-noise and drum groups. Every
			// instance handles the key itself, and each voice's flip is independent, so a group
			// whose members disagree stays mixed. sound23 and sound25 have no key.
			if (gameObject.name == "sound1" || gameObject.name == "sound2" || gameObject.name == "sound3" || 
				gameObject.name == "sound4" || gameObject.name == "sound5") {
				if(!audMute) {
					audMute = true;
					Debug.Log ("bassverbs Off");
				}
				else {
					audMute = false;
					Debug.Log ("bassverbs On");
				}
			}
		}
		if(Input.GetKeyUp(KeyCode.Alpha2)) {
			if (gameObject.name == "sound6" || gameObject.name == "sound7" || gameObject.name == "sound8" || 
				gameObject.name == "sound9" || gameObject.name == "sound10" || gameObject.name == "sound11") {
				if(!audMute) {
					audMute = true;
					Debug.Log ("keen noises Off");
				}
				else {
					audMute = false;
					Debug.Log ("keen noises On");
				}
			}
		}
		if(Input.GetKeyUp(KeyCode.Alpha3)) {
			if (gameObject.name == "sound12" || gameObject.name == "sound13" || 
				gameObject.name == "sound14" || gameObject.name == "sound15" || 
				gameObject.name == "sound16" || gameObject.name == "sound17" || 
				gameObject.name == "sound18" || gameObject.name == "sound19" || 
				gameObject.name == "sound20" || gameObject.name == "sound21" || 
				gameObject.name == "sound22" || gameObject.name == "sound24") {
				if(!audMute) {
					audMute = true;
					Debug.Log ("drums Off");
				}
				else {
					audMute = false;
					Debug.Log ("drums On");
				}
			}
		}		
		// Only this instance sets endMode. Other instances reach end mode through their own
		// seconds check, since the flag is not shared.
		if(Input.GetKeyUp(KeyCode.E)) {
			endMode = true;
			Debug.Log ("Ending Now - stop all sounds, mute all sounds, play final chord");
		}		
		
		// initial starts
		if(firstTime) {	
			// Staggered unmutes: drums from second 1, 10 seconds apart (sound24 at 121), then
			// bassverbs from 131 and keen noises up to 231. These rerun every frame while
			// firstTime is true, so muting with a key before a voice's first play is undone on the
			// next frame.
			if(gameObject.name == "sound1" && seconds > 130) audMute = false;
			if(gameObject.name == "sound2" && seconds > 140) audMute = false;
			if(gameObject.name == "sound3" && seconds > 150) audMute = false;
			if(gameObject.name == "sound4" && seconds > 160) audMute = false;
			if(gameObject.name == "sound5" && seconds > 170) audMute = false;
			if(gameObject.name == "sound6" && seconds > 180) audMute = false;
			if(gameObject.name == "sound7" && seconds > 190) audMute = false;
			if(gameObject.name == "sound8" && seconds > 200) audMute = false;
			if(gameObject.name == "sound9" && seconds > 210) audMute = false;
			if(gameObject.name == "sound10" && seconds > 220) audMute = false;
			if(gameObject.name == "sound11" && seconds > 230) audMute = false;					
			if(gameObject.name == "sound12" && seconds > 0) audMute = false;
			if(gameObject.name == "sound13" && seconds > 10) audMute = false;
			if(gameObject.name == "sound14" && seconds > 20) audMute = false;
			if(gameObject.name == "sound15" && seconds > 30) audMute = false;
			if(gameObject.name == "sound16" && seconds > 40) audMute = false;
			if(gameObject.name == "sound17" && seconds > 50) audMute = false;
			if(gameObject.name == "sound18" && seconds > 60) audMute = false;
			if(gameObject.name == "sound19" && seconds > 70) audMute = false;
			if(gameObject.name == "sound20" && seconds > 80) audMute = false;
			if(gameObject.name == "sound21" && seconds > 90) audMute = false;
			if(gameObject.name == "sound22" && seconds > 100) audMute = false;
			if(gameObject.name == "sound24" && seconds > 120) audMute = false;
		}
		// Runs once thanks to haveSaidEnd, and waits until any regular chord play has finished.
		// Setting playTime to the clip's sample count means the stop check never cuts it early.
		if(endMode && gameObject.name == "sound25" && !aud.isPlaying && !haveSaidEnd) {
			haveSaidEnd = true;
			audMute = false;
			aud.timeSamples = 1;
			playTime = aud.clip.samples;
			aud.pitch = 1f;
			aud.volume = volumeMax;
			aud.Play ();
		}

		// primary bassverbs and reverbs loop
		if (gameObject.name == "sound1" || gameObject.name == "sound2" || gameObject.name == "sound3" || 
			gameObject.name == "sound4" || gameObject.name == "sound5") {
			// Applied every frame while ending, so silent-mode exits below cannot unmute the voice
			// again.
			if(endMode) audMute = true;
		
			// setup silent mode check
			int testRoll = Random.Range(1,101);
			// After second 320, each frame has a 2 in 100 roll (99 or 100 of 1–100) to go silent.
			// A new silence also needs at least 120 seconds since the last one ended. A silence
			// lasts until seconds exceeds its start by 60.
			if(!silentMode && seconds > 320 && testRoll >= 99 && seconds > silentModeEnd + 120) { 
				silentMode = true;
				silentModeStart = seconds;
				audMute = true;
			}
			if(silentMode && (seconds > (silentModeStart + 60))) { 
				silentMode = false;
				silentModeEnd = seconds;
				audMute = false;
			}
				
			// Random.Range(1,4000) yields 1–3999, so a new play starts with a 1-in-3999 chance per
			// frame while stopped and unmuted, which makes the gaps depend on frame rate.
			if(!aud.isPlaying && !audMute && (Random.Range(1,4000) == 3999)) {
				patternCounter++;
				// Reroll: pitch from 1, 2, 4 or 8; start offset from any table entry; play length
				// from any entry but the first; volume between volumeMin and volumeMax.
				if(patternCounter > 4) {
					if (firstTime) {
						thisPitch = 1f;
						firstTime = false;
					}
					else thisPitch = quantizedPitches[Random.Range (4, quantizedPitches.Length)];
					thisStartTime = quantizedLengths[Random.Range (0, quantizedLengths.Length)];
					thisPlayTime = quantizedLengths[Random.Range (1, quantizedLengths.Length)];
					thisVolume = Random.Range(volumeMin, volumeMax);
					patternCounter = 1;
				}
				// The saved parameters are applied on every play, reroll or not. Only volume gets
				// a fresh 85–100% jitter each time.
				playTime = thisPlayTime;
				startTime = thisStartTime;
				aud.pitch = thisPitch;
				aud.volume = thisVolume * Random.Range (0.85f, 1.0f);
				aud.timeSamples = startTime;
				aud.Play();	
			}	
			// A timeSamples value over start plus length ends the play. For example, start 23625
			// with length 47250 stops after sample 70875. The count is in clip samples, so higher
			// pitch reaches it sooner in real time. Zeroing volume leaves the next play to set it
			// again.
			if(aud.isPlaying && aud.timeSamples > (startTime + playTime)) {
				aud.Stop();
				aud.volume = 0;
			}
		}
		if (gameObject.name == "sound6" || gameObject.name == "sound7" || gameObject.name == "sound8" || 
			gameObject.name == "sound9" || gameObject.name == "sound10" || gameObject.name == "sound11") {
		
			// Same scheme as the bassverbs, but silences need only 60 seconds since the last one
			// and last just over 30. Pitch can also be 0.5.
			if(endMode) audMute = true;

			int testRoll = Random.Range(1,101);
			if(!silentMode && seconds > 320 && testRoll >= 99 && seconds > silentModeEnd + 60) { 
				silentMode = true;
				silentModeStart = seconds;
				audMute = true;
			}
			if(silentMode && (seconds > (silentModeStart + 30))) { 
				silentMode = false;
				silentModeEnd = seconds;
				audMute = false;
			}

			if(!aud.isPlaying && !audMute && (Random.Range(1,4000) == 3999)) {
				patternCounter++;
				if(patternCounter > 4) {
					if (firstTime) {
						thisPitch = 1f;
						firstTime = false;
					}
					else thisPitch = quantizedPitches[Random.Range (3, quantizedPitches.Length)];
					thisStartTime = quantizedLengths[Random.Range (0, quantizedLengths.Length)];
					thisPlayTime = quantizedLengths[Random.Range (1, quantizedLengths.Length)];
					// Lowers this instance's cap before rolling, so sound11 plays at 0.15–0.2 from
					// its first reroll on.
					if(gameObject.name == "sound11")
						volumeMax = 0.2f;
					thisVolume = Random.Range(volumeMin, volumeMax);
					patternCounter = 1;
				}
				playTime = thisPlayTime;
				startTime = thisStartTime;
				aud.pitch = thisPitch;
				aud.volume = thisVolume * Random.Range (0.85f, 1.0f);
				aud.timeSamples = startTime;
				aud.Play();	
			}	
			if(aud.isPlaying && aud.timeSamples > (startTime + playTime)) {
				aud.Stop();
				aud.volume = 0;
			}
		}	
		if (gameObject.name == "sound12" || gameObject.name == "sound13" || gameObject.name == "sound14" || 
			gameObject.name == "sound15" || gameObject.name == "sound16" || gameObject.name == "sound17" || 
			gameObject.name == "sound18" || gameObject.name == "sound19" || gameObject.name == "sound20" || 
			gameObject.name == "sound21" || gameObject.name == "sound22" || gameObject.name == "sound24") { 

			// Drum group: a 1-in-2999 trigger chance per frame (Random.Range(1,3000) == 2999).
			// Silences need 90 seconds since the last one ended.
			if(endMode) audMute = true;

			int testRoll = Random.Range(1,101);
			if(!silentMode && seconds > 320 && testRoll >= 99 && seconds > silentModeEnd + 90) { 
				silentMode = true;
				silentModeStart = seconds;
				audMute = true;
			}
			if(silentMode) {
				// Silence length depends on the voice, from 90 seconds for sound12 up to 200 for
				// sound24, so the drums come back one by one rather than together.
				if(gameObject.name == "sound12" && (seconds > (silentModeStart + 90))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound13" && (seconds > (silentModeStart + 100))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound14" && (seconds > (silentModeStart + 110))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound15" && (seconds > (silentModeStart + 120))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound16" && (seconds > (silentModeStart + 130))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound17" && (seconds > (silentModeStart + 140))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound18" && (seconds > (silentModeStart + 150))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound19" && (seconds > (silentModeStart + 160))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound20" && (seconds > (silentModeStart + 170))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound21" && (seconds > (silentModeStart + 180))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound22" && (seconds > (silentModeStart + 190))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
				if(gameObject.name == "sound24" && (seconds > (silentModeStart + 200))) { 
					silentMode = false;
					silentModeEnd = seconds;
					audMute = false;
				}
			}
			if(!aud.isPlaying && !audMute && (Random.Range(1,3000) == 2999)) {
				patternCounter++;
				if(patternCounter > 4) {
					if (firstTime) {
						thisPitch = 1f;
						firstTime = false;
					}
					else thisPitch = 1f;
					// Pitch stays 1 except for two subsets: sound13–16 roll 1 to 8, and sound20–22
					// and sound24 roll 0.5 to 8.
					if(gameObject.name == "sound13" || gameObject.name == "sound14" || 
					   gameObject.name == "sound15" || gameObject.name == "sound16") 
						thisPitch = quantizedPitches[Random.Range (4, quantizedPitches.Length)];
					if(gameObject.name == "sound20" || gameObject.name == "sound21" || 
					   gameObject.name == "sound22" || gameObject.name == "sound24") 						
						thisPitch = quantizedPitches[Random.Range (3, quantizedPitches.Length)];
					// Drums always start at sample 1 and play for quantizedLengths[7] samples,
					// stopping after sample 378001 or at the clip's end, whichever comes first.
					thisStartTime = 1;
					thisPlayTime = quantizedLengths[7];
					thisVolume = Random.Range(volumeMin, volumeMax);
					// Echo delay and decay are rerolled only with the pattern, but wet mix is
					// rolled on every play (0.1–0.75) with dry held at full. Start enabled the
					// echo filter only for sound12 and sound17–22, so these settings reach the
					// output only on those voices.
					thisDelay = quantizedDelays[Random.Range (0, quantizedDelays.Length)];
					thisDecayRatio = Random.Range(0.5f, 0.9f);
					patternCounter = 1;
				}
				playTime = thisPlayTime;
				startTime = thisStartTime;
				aud.pitch = thisPitch;
				aud.volume = thisVolume * Random.Range (0.85f, 1.0f);
				dubber.delay = thisDelay;
				dubber.decayRatio = thisDecayRatio;
				dubber.dryMix = 1.0f;
				dubber.wetMix = Random.Range(0.1f, 0.75f);
				aud.timeSamples = startTime;
				aud.Play();	
			}	
			if(aud.isPlaying && aud.timeSamples > (startTime + playTime)) {
				aud.Stop();
				aud.volume = 0;
			}
		}

		// sound23 'out of space'
		if (gameObject.name == "sound23") { 
		
			// This voice has no random gate and no stop check: whenever it is idle and unmuted it
			// restarts the whole clip on the same frame.
			if(endMode) audMute = true;
		
			// After the first play, a roll of 0–3 sets pitch 1, 0.5, 2 or 0.25, each one in four.
			if(!aud.isPlaying && !audMute) { 
				int testRoll = Random.Range(0,4);
				if(firstTime) {
					thisPitch = 1f;
					firstTime = false;
				}
				else if(testRoll == 1) aud.pitch = 0.5f;
				else if(testRoll == 2) aud.pitch = 2f;
				else if(testRoll == 3) aud.pitch = 0.25f;
				else aud.pitch = 1f;
				playTime = aud.clip.samples;
				startTime = 1;
				// A new low-pass cutoff (50–15000 Hz) and resonance (1–5) are drawn for every
				// play.
				thisLPF = Random.Range(50f, 15000f);
				thisLRes = Random.Range(1f, 5f);
				lpf.cutoffFrequency = thisLPF;
				lpf.lowpassResonanceQ = thisLRes;
				// Volume comes from the upper half of the range: 0.15 + 0.15 = 0.30 up to 0.45.
				float volumeDiff = volumeMax - volumeMin;
				aud.volume = Random.Range (volumeMin + volumeDiff*0.5f, volumeMax);
				aud.Play();
			}
		}
		
		// sound25 'amen chord'
		if (gameObject.name == "sound25") {
			// Regular chord plays stop once endMode is set, leaving the final chord above as this
			// voice's only play from then on. patternCounter is incremented here but never
			// checked.
			if(!aud.isPlaying && !audMute && !endMode && (Random.Range(1,3000) == 2999)) {
				patternCounter++;
				if(firstTime) {
					thisPitch = 1f;
					firstTime = false;
				}
				else thisPitch = quantizedPitches[Random.Range (3, quantizedPitches.Length)];
				thisStartTime = 1;
				thisPlayTime = aud.clip.samples;
				thisVolume = volumeMax;
				playTime = thisPlayTime;
				startTime = thisStartTime;
				aud.pitch = thisPitch;
				aud.volume = thisVolume;
				// Pitch 4 or 8 drops the chord to volumeMin (0.15) instead of volumeMax (0.45).
				if(aud.pitch > 2f) 
					aud.volume = volumeMin;
				aud.timeSamples = startTime;
				aud.Play();	
			}	
			// startTime 1 plus the full sample count lies past the clip's last sample, so this
			// never fires before the clip ends by itself.
			if(aud.isPlaying && aud.timeSamples > (startTime + playTime)) {
				aud.Stop();
				aud.volume = 0;	
			}
		}	
	}
}
