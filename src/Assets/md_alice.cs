/*
 * Plays one granular voice per game object, chosen by the object's name, Grain_b1 to Grain_b6.
 * Start loads that voice's clip from Resources, sets its volume range and 3D settings, and adds
 * echo, high-pass and low-pass filters that are switched on by name. Update calls playGrains every
 * frame. playGrains starts a new grain whenever the source is idle, and for b1, b2 and b6 stops it
 * once timeSamples passes startTime + playTime. A one-second counter, seconds, times the rests
 * between b2 and b6 passes, and the static flags b2playing and b6playing keep either pass from
 * starting while the other runs.
 */
using UnityEngine;

public class md_alice : MonoBehaviour
{
	/// <summary>
	/// Changed only by the L and K keys in Update; playChanceOriginal keeps the starting value so K
	/// can restore it.
	/// </summary>
	private int playChance = 999;
	private bool repeatMode = true;
	public AudioSource aud;
	public AudioClip sound;
	public AudioEchoFilter dubber;
	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;
	private bool fadeSound;
	private bool audMute;
	/// <summary>
	/// Whole seconds counted by tickTock; b2 and b6 compare it with their finishedTime fields to
	/// rest between passes.
	/// </summary>
	private int seconds;
	private int startTime = 1;
	/// <summary>
	/// Grain length in clip samples for b1, b2 and b6; b1 sweeps it up and down by playTimeInc.
	/// </summary>
	private int playTime = 1;
	private int playTimeInc = 22;
	/// <summary>
	/// Sign flips each time b1's playTime sweep bottoms out; b1 grains are audible only while it is
	/// positive, so every other up-and-down sweep is silent.
	/// </summary>
	private int playCycle = 1;
	private int playTimeNewMax = 44;
	private int playTimeNewMin = 4;
	private string playTimeDirection = "up";
	int timeCounterMax = 8;
	private int muteBeat;
	int playChanceOriginal;
	private int repeatModeInc;
	private int startTimeMin;
	private int timeCounter;
	private int timeCounterOverall;
	private int clipLength;
	private bool firstTime = true;
	private string soundName;
	private float volumeMin;
	private float volumeMax;
	private float thisVolume;
	private float[] pitches = new float[30];
	private int pitchChoice = 11;
	private int pitchCounter;
	private int beatCounter;
	
	private int[] quantizedLengths = new int[6];
	
	private int pitchInc = 1;
	private int pitchMin = 1;
	private int pitchMax = 6;
	
	private int b2finishedTime;
	/// <summary>
	/// Static, so shared by every instance: b6 waits while this is set, and b2 likewise waits on
	/// b6playing.
	/// </summary>
	static bool b2playing;
	
	private int b6finishedTime;
	static bool b6playing;
	
	private bool haveSaidEnd;
	
	void Start ()
	{
		// First call after one second, then each second after that.
		InvokeRepeating("tickTock", 1, 1);
		playChanceOriginal = playChance;
		// Adds a new AudioSource, so any source assigned to aud in the Inspector is replaced.
		aud = gameObject.AddComponent<AudioSource>();
		

		
		if (name == "Grain_b1")
		{
			fadeSound = false;
			soundName = "1a";
			// The clip must load from a Resources folder at this path; if Load returns null,
			// sound.samples below throws.
			sound = Resources.Load("Sounds/alice12") as AudioClip;
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			// Measured in samples, the same unit as aud.timeSamples in playGrains.
			clipLength = sound.samples;
			volumeMin = 0.01f;
			volumeMax = 0.5f;
			aud.reverbZoneMix = 0.25f;
			playTime = 1;
		}
		
		if (name == "Grain_b2")
		{
			fadeSound = false;
			soundName = "2a";
			sound = Resources.Load("Sounds/alice6") as AudioClip;
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.01f;
			volumeMax = 0.5f;
			// b2 and b6 start silent; playGrains raises their volume only while one of their
			// grains plays.
			aud.volume = 0;
			aud.reverbZoneMix = 0.25f;
			
			
		}
	
		if (name == "Grain_b3")
		{
			fadeSound = true;
			soundName = "3a";
			sound = Resources.Load("Sounds/alice11") as AudioClip;
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.01f;
			volumeMax = 0.5f;
		}
		
		if (name == "Grain_b4")
		{
			fadeSound = false;
			soundName = "4a";
			sound = Resources.Load("Sounds/alice28") as AudioClip;
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.01f;
			volumeMax = 0.5f;
		}
		
		if (name == "Grain_b5")
		{
			fadeSound = false;
			soundName = "5a";
			sound = Resources.Load("Sounds/alice23") as AudioClip;
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength = sound.samples;
			volumeMin = 0.01f;
			volumeMax = 0.5f;
		}
		
		if (name == "Grain_b6")
		{
			fadeSound = false;
			soundName = "6a";
			sound = Resources.Load("Sounds/alice25") as AudioClip;
			aud.clip = sound;
			startTimeMin = 1;
			startTime = startTimeMin;
			clipLength =  sound.samples;
			volumeMin = 0.01f;
			volumeMax = 0.5f;
			aud.volume = 0;
			aud.reverbZoneMix = 0.25f;
		}
		
		aud.playOnAwake = false;
		// Fully 3D source with doppler off, so movement never shifts pitch; the large minDistance
		// delays distance attenuation until 5555 units.
		aud.maxDistance = 5555;
		aud.minDistance = 5555;
		aud.loop = false;
		aud.dopplerLevel = 0;
		aud.spatialBlend = 1f; 
		aud.pitch = 1;
		// Ascending pitch ratios with index 11 at normal pitch; playGrains picks index ranges, so
		// reordering changes each voice's pitch range.
		pitches[0] = 0.125f;
		pitches[1] = 0.25f;
		pitches[2] = 0.5f;
		pitches[3] = 0.5625f;
		pitches[4] = 0.6f;
		pitches[5] = 0.625f;
		pitches[6] = 0.666f;
		pitches[7] = 0.7f;
		pitches[8] = 0.75f;
		pitches[9] = 0.8f;
		pitches[10] = 0.8335f;
		pitches[11] = 1;
		pitches[12] = 1.125f;
		pitches[13] = 1.2f;
		pitches[14] = 1.25f;
		pitches[15] = 1.333f;
		pitches[16] = 1.4f;
		pitches[17] = 1.5f;
		pitches[18] = 1.6f;
		pitches[19] = 1.667f;
		pitches[20] = 2;
		pitches[21] = 2.25f;
		pitches[22] = 2.4f;
		pitches[23] = 2.5f;
		pitches[24] = 2.666f;
		pitches[25] = 2.8f;
		pitches[26] = 3f;
		pitches[27] = 3.2f;
		pitches[28] = 3.334f;
		pitches[29] = 4f;
		
		quantizedLengths[0] = 94500;
		quantizedLengths[1] = 189000;
		quantizedLengths[2] = 283500;
		quantizedLengths[3] = 378000;
		quantizedLengths[4] = 47250;
		quantizedLengths[5] = 23625;
		
		dubber = gameObject.AddComponent<AudioEchoFilter>();
		// Echo is on for every other name, so of the configured voices only b4 and b5 get it.
		if (name == "Grain_b1" || name == "Grain_b2" || name == "Grain_b3" || name == "Grain_b6")
		{
			dubber.enabled = false;
		}
		else
		{
		
			dubber.enabled = true;	
		}
		dubber.dryMix = 1;
		dubber.wetMix = 0.75f;
		dubber.delay = 500f;
		dubber.decayRatio = 0.5f;
		
		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		if (name == "Grain_b8")
		{
			hpf.enabled = true;
			hpf.cutoffFrequency = 1000f;
		}
		else
		{
			hpf.enabled = false;
		}
		
		lpf = gameObject.AddComponent<AudioLowPassFilter>();
		if (name == "Grain_b5")
		{
			lpf.enabled = true;
			lpf.cutoffFrequency = 250f;
			lpf.lowpassResonanceQ = 3;
			
		}
		else
		{
			lpf.enabled = false;
		}
	}
	void Update()
	{
		// Runs every frame, so the random start chances and b2's pitch climb depend on frame rate.
		playGrains();
		if (Input.GetKeyUp(KeyCode.Alpha1))
		{
  		  
			// Only the b1 instance reacts; while muted, playGrains starts no new b1 grains, but
			// one already playing still finishes.
			if(soundName == "1a")
			{
				if (audMute == false)
				{
					audMute = true;
					Debug.Log ("Sound1 Off");
				}
				else
				{
					audMute = false;
					Debug.Log ("Sound1 On");
				}
			}
		}
		
		if (Input.GetKeyUp (KeyCode.L))
		{
			// Each instance changes and logs its own copy.
			playChance = 995;
			Debug.Log("playChance now " + playChance.ToString() + ", sounds will play more often");
		}
		if (Input.GetKeyUp (KeyCode.K))
		{
			playChance = playChanceOriginal;
			Debug.Log ("playChance now  at the originally set value: " + playChance.ToString());
		}
	}
	public void tickTock()
	{
	    seconds ++;
	}
	
	private void playGrains()
	{
		if (name == "Grain_b1")
		{
			if (aud.isPlaying == false && audMute == false)
			{
				// Every b1 grain starts at sample 1; only its length changes.
				startTime = 1;
				
				// With playTimeInc 22, playTime goes 23, 45, 67 and so on until it reaches
				// clipLength, then shrinks by 22 per grain; once below 22 it grows again and
				// playCycle flips.
				playTime += playTimeInc;
				if (playTime >= (clipLength ))
				{
					playTimeInc  *= -1;
				}
				if (playTime < Mathf.Abs(playTimeInc))
				{
					playTimeInc *= -1;
					playCycle *= -1;
				}
	

					// Integer Random.Range excludes pitchMax, so the index is 1 to 5 and pitch is
					// 0.25 to 0.625.
					pitchChoice = Random.Range (pitchMin, (pitchMax));
					aud.pitch =  pitches[pitchChoice];
					if (playCycle > 0)
					{
						if (pitchChoice > 11)
						{
							aud.volume = Random.Range (volumeMin, volumeMax * 0.25f);
						}
						else
						{
							aud.volume = Random.Range (volumeMin, volumeMax);
						}
						
					}
					else{
						aud.volume = 0;
					}
				aud.timeSamples = startTime;
				
				aud.Play();
			}

		}
		
		if (name == "Grain_b1")
		{
			if (aud.isPlaying == true)
			{
				// Ends the grain once playback passes playTime samples beyond its start.
				if (aud.timeSamples > (startTime + playTime))
				{
					aud.Stop();
				}
			}
		}
		
		if (name == "Grain_b2")
		{
			// b2finishedTime starts at 0, so the first pass waits until seconds exceeds 10.
			if (aud.isPlaying == false && seconds > b2finishedTime + 10 && b6playing == false)
			{
					b2playing = true;
					// Each grain starts 440 samples after the last and lasts 440, walking through
					// the clip: 441, 881, 1321.
					startTime += 440;
				
				playTime = 440; 
				
				// At the clip's end the pass finishes: start returns to 1, the rest timer is
				// stamped and b6 is released, though this call still plays one grain from sample
				// 1.
				if (startTime + playTime >= clipLength)
				{
					startTime = 1;
					b2finishedTime = seconds;
					b2playing = false;
				}
				
				aud.pitch =  Random.Range(1f,1.5f);
					
				aud.timeSamples = startTime;

				aud.Play();
				aud.volume = volumeMax;
			}
	

			
			if (aud.isPlaying == true)
			{
						// Pitch climbs by 0.1 every frame while a grain plays.
						aud.pitch += 0.1f;
				if (aud.timeSamples > (startTime + playTime ))
				{
					aud.Stop();
					aud.volume = 0;
					
					
				}
			}
			
		}
		
		if (name == "Grain_b3")
		{
			// Random.Range(0, 1000) returns 0 to 999, so only 998 and 999 pass: 2 in 1000 per idle
			// frame. These grains play the whole clip, with no stop check.
			if (aud.isPlaying == false && (Random.Range(0, 1000) > 997))
			{
				startTime = 1;
				
				// Indices 0 to 10 give pitches from 0.125 to 0.8335, all below normal.
				aud.pitch =  pitches[Random.Range(0, 11)];
					
				aud.timeSamples = startTime;
				aud.volume = Random.Range (volumeMin, volumeMax);
					aud.Play();
			}
			
		}
		
		if (name == "Grain_b4")
		{
			// Only 999 passes, so 1 in 1000 per idle frame.
			if (aud.isPlaying == false && (Random.Range(0, 1000) > 998))
			{
				startTime = 1;
				
				aud.pitch =  Random.Range(1f,1.3f);
					
				aud.timeSamples = startTime;
				aud.volume = Random.Range (volumeMin, volumeMax);
					aud.Play();
			}
			
		}
		
		if (name == "Grain_b5")
		{
			// Values run 0 to 1000 and only 1000 passes, so 1 in 1001 per idle frame.
			if (aud.isPlaying == false && (Random.Range(0, 1001) > 999))
			{
				startTime = 1;
				
				aud.pitch =  Random.Range(0.75f,1.25f);
					
				aud.timeSamples = startTime;
				aud.volume = Random.Range (volumeMin, volumeMax);
					aud.Play();
			}
			
		}
		
		if (name == "Grain_b6")
		{
			// Same pass scheme as b2, but with a rest of over 20 seconds.
			if (aud.isPlaying == false && seconds > b6finishedTime + 20 && b2playing == false)
			{
					b6playing = true;
					// Start advances 220 samples while each grain lasts 440, so each grain replays
					// the second half of the previous one.
					startTime +=220;
				playTime = 440; 
				
				if (startTime + playTime >= clipLength)
				{
					startTime = 1;
					b6finishedTime = seconds;
					b6playing = false;
				}
				
				// Indices 9 to 11 give pitch 0.8, 0.8335 or 1.
				aud.pitch =  pitches[Random.Range(9, 12)];
					
				aud.timeSamples = startTime;

				aud.Play();
				aud.volume = volumeMax;
			}
	

			
			if (aud.isPlaying == true)
			{
				if (aud.timeSamples > (startTime + playTime ))
				{
					aud.Stop();
					aud.volume = 0;
					
				}
			}
			
		}
	}
}
