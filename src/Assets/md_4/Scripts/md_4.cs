/*
 * Each GameObject carrying this component is one granular voice: Start uses the object's name to
 * choose a clip, volume range, fade mode and enabled filters, then Update calls playGrains every
 * frame until the once-a-second tickTock counter passes 300. playGrains starts, at random moments,
 * short snippets (grains) of the clip at a chosen sample offset, length, pitch and volume, then on
 * later frames fades and stops them once the playback position passes startTime + playTime.
 * Grain_b9 is handled apart, restarting a quiet stretch of its clip whenever it falls silent.
 * Grain position, the pitch window, the repeat-mode counters and the drifting length range persist
 * in fields between frames, so each grain depends on the ones before it. Number keys mute single
 * voices, L and K change how often grains start, and voices also mute themselves at random and
 * unmute after 90 seconds.
 */
using UnityEngine;

public class md_4 : MonoBehaviour {

	public AudioSource aud;
	public AudioClip sound;
	public AudioEchoFilter dubber;
	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;
	/// <summary>
	/// Sample offset of the current grain; also the base the next grain steps from in repeat mode
	/// and in Grain_b7's quantized jumps.
	/// </summary>
	int startTime = 1;
	/// <summary>
	/// Grain length in clip samples; the playing branch of playGrains stops the grain once the
	/// position passes startTime + playTime.
	/// </summary>
	int playTime = 22050; // in samples
	/// <summary>
	/// Range for random grain lengths, starting at 4..44 samples; every ninth grain the max drifts
	/// up or down and the min is reset to half of it.
	/// </summary>
	int playTimeNewMax = 44;
	int playTimeNewMin = 4;
	string playTimeDirection = "up";
	/// <summary>
	/// Range(0,1001) yields 0..1000, so 999 lets only 1000 through, about 1 in 1001 frames; the
	/// start rate therefore scales with frame rate.
	/// </summary>
	int playChance = 999;
	int playChanceOriginal;
	/// <summary>
	/// Counts grains since repeatMode last flipped; at 8 it flips, alternating runs of eight grains
	/// stepping forward through the clip (true) with eight at random positions (false).
	/// </summary>
	int repeatModeInc = 0;
	bool repeatMode = true;
	int startTimeMin = 1;
	/// <summary>
	/// Whole seconds since Start; gates the 300 s end, the 60 s self-mute and the 90 s auto-unmute.
	/// </summary>
	int seconds;
	int timeCounter= 0;
	/// <summary>
	/// Grains since the last length-range change; the change happens when this exceeds
	/// timeCounterMax, i.e. on the ninth grain.
	/// </summary>
	int timeCounterMax = 8;
	int timeCounterOverall = 0;
	bool firstTime = true;
	int clipLength; // in samples
	string soundName;
	/// <summary>
	/// Grain_b9 never sets these; it plays at a fixed volume.
	/// </summary>
	float volumeMin;
	float volumeMax;
	float thisVolume;
	/// <summary>
	/// When true, grains start silent, ramp toward volumeMax until their midpoint and then ramp
	/// down.
	/// </summary>
	bool fadeSound;
	bool audMute =false;
	/// <summary>
	/// Value of seconds when the voice was muted; the auto-unmute compares against this plus 90.
	/// </summary>
	int muteBeat;

	float[] pitches = new float[30]; 
	/// <summary>
	/// Index into pitches for most voices, but Grain_b9 uses it directly as the playback rate.
	/// </summary>
	int pitchChoice = 11;
	int[] quantizedLengths = new int[6];// in samples

	/// <summary>
	/// Window [pitchMin, pitchMax) over pitches indices, five wide, shifted by pitchInc every grain
	/// and reversed at the ends.
	/// </summary>
	int pitchInc = 1;
	int pitchMin = 1;
	int pitchMax = 6;
	int pitchCounter = 0;

	// beat cycles
	int beatCounter = 0;

	// end of nodes
	bool haveSaidEnd =false;

	// Use this for initialization
	void Start () {
		// Runs every second after a one-second delay, so seconds tracks wall-clock time, not
		// frames.
		InvokeRepeating ("tickTock", 1.0f, 1.0f);

		// Kept so the K key can restore the chance after L changes it.
		playChanceOriginal = playChance;

		aud = gameObject.AddComponent<AudioSource>();

		// The name selects the setup here and also gates the filters below and special cases in
		// playGrains, so renaming an object changes its behavior.
		if (name == "Grain_b1") {
			fadeSound = false;
			soundName = "1a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_surface_noise_hawaii");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			// Same unit as timeSamples, startTime and playTime.
			clipLength = sound.samples;
			volumeMin = 0.15f;
			volumeMax = 0.65f;
			aud.reverbZoneMix = 0f;
		} else if (name == "Grain_b2") {
			fadeSound = false;
			soundName = "2a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_remi-tambourine_groove_long");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.25f;
			volumeMax = 0.65f;

		} else if (name == "Grain_b3") {
			fadeSound = true;
			soundName = "3a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_remi-interplanetary");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.15f;
			volumeMax = 0.5f;

		} else if (name == "Grain_b4") {
			fadeSound = false;
			soundName = "4a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_crackle_cobham");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.65f;
			volumeMax = 0.99f;

		} else if (name == "Grain_b5") {
			fadeSound = false;
			soundName = "5a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_e_piano_c#");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.15f;
			volumeMax = 0.5f;
			aud.reverbZoneMix = 0f;

		} else if (name == "Grain_b6") {
			fadeSound = false;
			soundName = "6a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_remi_interplanetary-low-loop");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.15f;
			volumeMax = 0.5f;
			aud.reverbZoneMix = 0f;

		} else if (name == "Grain_b7") {
			fadeSound = false;
			soundName = "7a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_808_seq_112bpm");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.15f;
			volumeMax = 0.5f;
			aud.reverbZoneMix = 0f;

		} else if (name == "Grain_b8") {
			fadeSound = true;
			soundName = "8a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_delia-talking");
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.35f;
			volumeMax = 0.75f;

		} else if (name == "Grain_b9") {
			// No volume range, start minimum or fade are set, because playGrains plays this voice
			// at a fixed 0.05.
			fadeSound = false;
			soundName = "9a";
			sound = (AudioClip)Resources.Load ("Sounds/md_4_vinyl");
			aud.clip = sound;
			clipLength = sound.samples;

			aud.reverbZoneMix = 0f;
		}


		aud.playOnAwake = false;
		// With both distances 5555 on a fully 3D source, there is no distance attenuation within
		// that radius; position mainly affects direction.
		aud.maxDistance = 5555f;
		aud.minDistance = 5555f;
		// Looping stays off because playGrains starts and stops the source for every grain.
		aud.loop = false;
		aud.dopplerLevel = 0f;
		aud.spatialBlend = 1f;
		aud.pitch = 1;

		// put in pitch values
		pitches [0] = 0.125f;
		// Playback rate ratios: index 11 is unchanged, lower indices slow and lower the clip down
		// to 0.125, and higher ones raise it up to 4.
		pitches [1] = 0.25f;
		pitches [2] =0.5f;
		pitches [3] =0.5625f;
		pitches [4] =0.6f;
		pitches [5] =0.625f;
		pitches [6] =0.666f;
		pitches [7] =0.7f;
		pitches [8] =0.75f;
		pitches [9] =0.8f;
		pitches [10] =0.8335f;
		pitches [11] =1;
		pitches [12] =1.125f;
		pitches [13] =1.2f;
		pitches [14] =1.25f;
		pitches [15] =1.333f;
		pitches [16] =1.4f;
		pitches [17] =1.5f;
		pitches [18] =1.6f;
		pitches [19] =1.667f;
		pitches [20] =2f;
		pitches [21] =2.25f;
		pitches [22] =2.4f;
		pitches [23] =2.5f;
		pitches [24] =2.666f;
		pitches [25] =2.8f;
		pitches [26] =3f;
		pitches [27] =3.2f;
		pitches [28] =3.334f;
		pitches [29] =4f;

		// fill quantized beat divisions in samples
		quantizedLengths [0] = 94500;
		// These are 94500 times 1, 2, 3, 4, 1/2 and 1/4.
		quantizedLengths [1] = 189000;
		quantizedLengths [2] = 283500;
		quantizedLengths [3] = 378000;
		quantizedLengths [4] = 47250;
		quantizedLengths [5] = 23625;

		// All three filters exist on every voice but are enabled only for the named ones;
		// playGrains re-randomizes their settings each grain either way.
		dubber = gameObject.AddComponent<AudioEchoFilter>();
		if (name == "Grain_b7" || name == "Grain_b8") {
			dubber.enabled = true;
			dubber.dryMix = 1f;
			dubber.wetMix = 0.75f;
			dubber.delay = 500f;
			dubber.decayRatio = 0.5f;
		} else {
			dubber.enabled = false;
		}




		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		if (name == "Grain_b8") {
			hpf.enabled = true;
			hpf.cutoffFrequency = 1000f;
		} else {
			hpf.enabled = false;
		}



		lpf = gameObject.AddComponent<AudioLowPassFilter>();
			if (name == "Grain_b5") {
				lpf.enabled = true;
				lpf.cutoffFrequency = 250;
				lpf.lowpassResonanceQ = 3;
			} else {
				lpf.enabled = false;
			}

	}

	// Update is called once per frame
	void Update () {
		// stop at 300s
		if (seconds > 300) {
			// Once set, playGrains is no longer called, so no grains start and its fade and stop
			// checks also end.
			haveSaidEnd = true;
		}


		if (haveSaidEnd == false) {
			playGrains ();
		}



		// making mutes and unmutes here
		if(Input.GetKeyUp (KeyCode.Alpha1) && soundName == "1a"){
			// Each instance reacts only to the key matching its soundName. Muting blocks new
			// grains but lets a sounding grain finish, and the 90 s auto-unmute also lifts it.
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound1 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound1 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha2) && soundName == "2a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound2 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound2 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha3) && soundName == "3a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound3 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound3 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha4) && soundName == "4a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound4 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound4 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha5) && soundName == "5a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound5 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound5 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha6) && soundName == "6a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound6 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound6 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha7) && soundName == "7a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound7 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound7 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha8) && soundName == "8a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound8 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound8 On");
			}
		}

		if(Input.GetKeyUp (KeyCode.Alpha9) && soundName == "9a"){
			if (audMute == false) {
				audMute = true;
				muteBeat = seconds;
				Debug.Log ("Sound9 Off");
			} else {
				audMute = false;
				Debug.Log ("Sound9 On");
			}
		}

		// 995 passes results 996..1000, five times as often as 999.
		if (Input.GetKeyUp (KeyCode.L)) { // more play chance
			playChance = 995;
			Debug.Log ("playChance now " + playChance.ToString() + ", sounds will play more often");
		}
		if (Input.GetKeyUp (KeyCode.K)) {
			playChance = playChanceOriginal;
			Debug.Log ("playChance now  at the originally set value: " + playChance.ToString());
		}



	}

	public void tickTock(){
		seconds++;
	}
		
	/// <summary>
	/// Runs once per frame: keeps the vinyl voice going, may unmute, may start one grain, then
	/// fades and stops the current grain.
	/// </summary>
	void playGrains(){
		// start playing the Vinyl clip no matter what
		if (name == "Grain_b9" && aud.isPlaying == false) {
			// Random offset, then playback runs to the clip end, since the stop check below skips
			// Grain_b9. pitchMin and pitchMax never move for this voice, so the rate is a whole
			// number from 1 to 5.
			startTime = UnityEngine.Random.Range (1, clipLength);
			playTime = UnityEngine.Random.Range (44*100, clipLength-startTime);

			pitchChoice = UnityEngine.Random.Range (pitchMin,pitchMax);
			aud.pitch = pitchChoice;
			aud.volume = 0.05f;

			aud.timeSamples = startTime;
			aud.Play ();
		}
			

		// Lifts any mute, by key or at random, 90 s after it was set.
		if(audMute ==true && name != "Grain_b9" && seconds > muteBeat+90){
			audMute = false;
			Debug.Log(name + " is unmuted");
		}

		if(aud.isPlaying == false && audMute ==false && UnityEngine.Random.Range(0,1001) > playChance && name != "Grain_b9"){


			// Only 99 passes, a 1% chance per grain after 60 s; this grain still plays and later
			// ones wait for the unmute.
			if(UnityEngine.Random.Range(0,100) > 98 && seconds > 60){
				audMute = true;
				muteBeat = seconds;
				Debug.Log(name + " is muted");
			}

			// Reversed before moving: the window climbs until pitchMax reaches 29, then descends
			// until pitchMin reaches 0. Example: the first grain moves 1..6 to 2..7 and picks an
			// index from 2 to 6.
			if (pitchMax >=29 || pitchMin <= 0) { // pitch flips direction
				pitchInc = pitchInc * -1;
			}
			pitchMin = pitchMin + pitchInc;
			pitchMax = pitchMax + pitchInc;
			pitchCounter++;

			aud.clip = sound;

			// Handle playTime
			if (name != "Grain_b7") {
				// Integer in [playTimeNewMin, playTimeNewMax), so first grains last 4..43 samples.
				playTime = UnityEngine.Random.Range (playTimeNewMin, playTimeNewMax);
			} else if (name == "Grain_b7") {
				playTime = quantizedLengths[UnityEngine.Random.Range(0,quantizedLengths.Length)];
			}

			// Handle Dubber
			dubber.delay = UnityEngine.Random.Range(50,1000);
			// Filter settings change for every voice; only enabled filters are heard.
			dubber.decayRatio = UnityEngine.Random.Range(0.7f,0.99f);
			dubber.dryMix = UnityEngine.Random.Range(0.25f,1f);
			dubber.wetMix = UnityEngine.Random.Range(0.25f,1f);

			// Handle High Pass
			hpf.cutoffFrequency = UnityEngine.Random.Range(750,5000);
			hpf.highpassResonanceQ = UnityEngine.Random.Range(1f,10);

			// Handle lowpass
			lpf.cutoffFrequency = UnityEngine.Random.Range(50,250);
			lpf.lowpassResonanceQ = UnityEngine.Random.Range(1f,3.5f);

			// handle start sample time
			if (repeatModeInc >= 8) {
				// Grain_b7 never increments repeatModeInc, so its mode never flips.
				if (repeatMode == false) {
					repeatMode = true;
				} else if (repeatMode == true) {
					repeatMode = false;
				} 
				repeatModeInc=0;
			}
				
			if(name != "Grain_b7"){
				if(repeatMode){
					// Steps forward from the previous grain's start.
					startTime = startTime + UnityEngine.Random.Range(44, 4410); //1-100ms
					repeatModeInc++;
				} else if(repeatMode == false)  {
					// Random position leaving room for playTime before the clip end.
					startTime = UnityEngine.Random.Range(1, clipLength-playTime);
					repeatModeInc++;
				}
			}
			// It will take a lot of setting to get variation for every length of every clip in non-redundant order
				if(startTime > clipLength){
					// Sends a forward step that ran past the end back to the start.
					startTime = 1;
				}


			// Pulls the start back so the grain ends at the clip end. Example: clipLength 100000,
			// playTime 5000, startTime 98000 becomes 95000.
			if(startTime+playTime > clipLength){
				startTime = clipLength - playTime;
			}

			if(name == "Grain_b7"){

					// Advances by one quantized length, e.g. 1 + 94500 = 94501, and returns to 1
					// once the grain would overrun.
					startTime = startTime + quantizedLengths[UnityEngine.Random.Range(0,quantizedLengths.Length)];
					if (startTime >= clipLength || startTime + playTime > clipLength) {
						startTime = 1;
					}



			}

			// Set before Play so the grain begins at startTime.
			aud.timeSamples = startTime;

			// Handle pitch with this if you choose
			if (name == "Grain_b5") { //lowpass filtered piano
				// Indices 0..10 are all below 1, so this voice always plays slower and lower than
				// recorded.
				pitchChoice = UnityEngine.Random.Range(0,11); // 11 choices
			} else if (name == "Grain_b8") { // Delia
					// Rates 0.75, 0.8 or 0.8335.
					pitchChoice = UnityEngine.Random.Range(8,11); // 3 choices
			} else {
				pitchChoice = UnityEngine.Random.Range (pitchMin,pitchMax);
			}
			aud.pitch = pitches[pitchChoice];


			// Handle volume in ranges
			thisVolume = UnityEngine.Random.Range(volumeMin, volumeMax);
			// Fading voices ignore thisVolume and ramp toward volumeMax instead.
			if(fadeSound){
				aud.volume = 0;
			} else {
				aud.volume = thisVolume;}

			aud.Play ();

			timeCounter++;
			timeCounterOverall++;

			// Up: max grows by 440..44099 until it reaches 1,323,000; down: it shrinks by
			// 4410..44099 until 44 or less. Example: 44 + 10000 = 10044, min 5022.
			if (timeCounter > timeCounterMax) { //playTime resets
				timeCounter = 0;
				if (playTimeDirection == "up") {
					playTimeNewMax = playTimeNewMax + UnityEngine.Random.Range (44*10, 44100);
					playTimeNewMin = playTimeNewMax / 2;
					if (playTimeNewMax >= 441000 * 3) {
						playTimeDirection = "down";
					}
				}else if (playTimeDirection == "down"){
					playTimeNewMax = playTimeNewMax - UnityEngine.Random.Range (4410, 44100);	
					playTimeNewMin = playTimeNewMax / 2;
					if (playTimeNewMax <= 44) {
						playTimeDirection = "up";
					}
				}
				
			}

		}





		// while playing
		if(aud.isPlaying && name != "Grain_b9"){

			// fading logic 
			if(fadeSound){
				// Checked once per frame, so fade speed depends on frame rate: +0.01 per frame
				// until the midpoint, capped at volumeMax, then -0.01 per frame.
				if(aud.timeSamples <= startTime + playTime*0.5f && aud.volume < volumeMax){
					aud.volume = aud.volume + 0.01f;
				}

				if(aud.timeSamples > startTime + playTime*0.5f){
					aud.volume = aud.volume - 0.01f;
				}

			}

			// stop unfaded sounds when their turns is up.
			if(aud.timeSamples > startTime + playTime){
				// timeSamples is the clip position, so pitch changes the wall time but not this
				// bound; being checked once per frame, a grain of a few dozen samples lasts about
				// one frame.
				aud.Stop ();
				aud.volume = 0;
			}

		}
	}
}
