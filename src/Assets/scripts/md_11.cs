/*
 * Runs a randomized step sequencer and a separate granular player on one GameObject. Start creates
 * nine step AudioSources plus the grain source aud, loads clips from Resources, adds echo,
 * high-pass and low-pass filters, fills the lookup tables and launches DoTick. DoTick walks
 * CurrentStep from 1 to Step on a fixed tick and plays the source for that step: step 2 always
 * plays, the others on a coin flip. At each measure boundary it draws a new Step from 1 to 9.
 * playGrains keeps pitch-window, repeat-mode and length-drift state between calls, and Update
 * turns key presses into the audMute and playChance values that playGrains reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class md_11 : MonoBehaviour
{
// metronome
    public int Base = 4;     // Base of Step - will usually be a power of 2
    public int Step = 5;     // How many times to 'click' per Measure
    public float BPM = 112f; // Beats per Minute
/// <summary>
/// Position within the current measure, counted from 1; DoTick wraps it back to 1 once it passes
/// Step.
/// </summary>
public int CurrentStep = 1;
/// <summary>
/// Incremented each time CurrentStep wraps, so it counts measures begun since Start.
/// </summary>
public int CurrentMeasure = 1;
    /// <summary>
    /// Seconds between ticks, computed as (60 / BPM) / (Base / 4); at 112 BPM with Base 4 that is
    /// 0.5357 s.
    /// </summary>
    private float interval;
    /// <summary>
    /// Absolute Time.time of the next tick; it is advanced by interval from its own previous value,
    /// so frame lateness does not pile up across ticks.
    /// </summary>
    private float nextTime;

    private int playChance = 999;       //playChance, the higher the number the lower the chance of playing, out of 1000
    /// <summary>
    /// While true, playGrains starts no new grain (Grain_b9 excepted); set by a number key or the
    /// random self-mute, cleared by the key or after 90 on the seconds counter.
    /// </summary>
    private bool audMute;
    /// <summary>
    /// Grain source used by playGrains, kept apart from aud1..aud9 so grains and sequencer steps
    /// never cut each other off.
    /// </summary>
    public AudioSource aud;

    /// <summary>
    /// Step sources: DoTick plays audN when CurrentStep equals N.
    /// </summary>
    public AudioSource aud1;
    public AudioSource aud2;
    public AudioSource aud3;
    public AudioSource aud4;
    public AudioSource aud5;
    public AudioSource aud6;
    public AudioSource aud7;
    public AudioSource aud8;
    public AudioSource aud9;
    /// <summary>
    /// Clips for aud1..aud9; sound1 is replaced in Start by the grain clip for named grain objects.
    /// </summary>
    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioClip sound4;
    public AudioClip sound5;
    public AudioClip sound6;
    public AudioClip sound7;
    public AudioClip sound8;
    public AudioClip sound9;
    
    /// <summary>
    /// Randomized per grain in playGrains; DoTick also re-picks the echo delay on step 2.
    /// </summary>
    public AudioEchoFilter dubber;
    public AudioHighPassFilter hpf;
    public AudioLowPassFilter lpf;
    
    private int seconds;
    /// <summary>
    /// Value of seconds when the mute began; playGrains unmutes once seconds exceeds muteBeat + 90.
    /// </summary>
    private int muteBeat;
    /// <summary>
    /// Copy of playChance taken in Start so the K key can undo the L key.
    /// </summary>
    private int playChanceOriginal;
    /// <summary>
    /// True: each grain starts a little after the previous one; false: each grain jumps to a random
    /// point. Flipped after every 8 grains.
    /// </summary>
    private bool repeatMode = true;

    private int repeatModeInc;
    /// <summary>
    /// Either "up" or "down"; chooses whether playTimeNewMax grows or shrinks every ninth grain.
    /// </summary>
    private string playTimeDirection = "up";
    private int timeCounter;
    private int timeCounterMax = 8;
    private int timeCounterOverall;
    /// <summary>
    /// Sample offset where the current grain starts; the fade and stop checks measure against it.
    /// </summary>
    private int startTime = 1;
    private int startTimeMin;
    private int playTime = 22050;
    /// <summary>
    /// Bounds for non-Grain_b7 grain lengths in samples; they start at 4 to 43 and drift with
    /// playTimeDirection.
    /// </summary>
    private int playTimeNewMax = 44;
    private int playTimeNewMin = 4;
    /// <summary>
    /// Sample count of the grain clip, the upper bound for every start and length pick.
    /// </summary>
    private int clipLength;
    /// <summary>
    /// Playback-rate multipliers for AudioSource.pitch, sorted ascending; index 11 is 1.0 (normal
    /// speed).
    /// </summary>
    private float[] pitches = new float[30];
    /// <summary>
    /// Grain lengths in samples; the comments in Start put these at 47250 samples per second.
    /// </summary>
    private int[] quantizedLengths = new int [6];
    private float[] quantizedPitches = new float [8];
    /// <summary>
    /// Echo delays in milliseconds, as multiples of a 112 BPM beat.
    /// </summary>
    private float[] quantizedDelays = new float [12];
    private int pitchChoice = 11;
    private int pitchCounter;
    /// <summary>
    /// pitchMin..pitchMax-1 is a five-index window into pitches that slides by pitchInc each grain
    /// and reverses at the ends.
    /// </summary>
    private int pitchInc = 1;
    private int pitchMin = 1;
    private int pitchMax = 6;
    private int beatCounter;

       /// <summary>
       /// Tag checked by Update so that only the matching number key toggles this object's mute.
       /// </summary>
       private string soundName;

    private float volumeMin;
    private float volumeMax;
    private float thisVolume;
    /// <summary>
    /// When true, grains start silent and ramp up then down by 0.01 per playGrains call.
    /// </summary>
    private bool fadeSound;

/// <summary>
/// Order matters: the sources must exist before their clips are assigned, and the tick interval and
/// nextTime are set just before DoTick starts.
/// </summary>
void Start()
{
    playChanceOriginal = playChance;
    aud1 = gameObject.AddComponent<AudioSource>();
    aud2 = gameObject.AddComponent<AudioSource>();
    aud3 = gameObject.AddComponent<AudioSource>();
    aud4 = gameObject.AddComponent<AudioSource>();
    aud5 = gameObject.AddComponent<AudioSource>();
    aud6 = gameObject.AddComponent<AudioSource>();
    aud7 = gameObject.AddComponent<AudioSource>();
    aud8 = gameObject.AddComponent<AudioSource>();
    aud9 = gameObject.AddComponent<AudioSource>();
    
    
	//load beats
    sound1 = (AudioClip)Resources.Load("Sounds/md_4_surface_noise_hawaii");
    sound2 = (AudioClip)Resources.Load("Sounds/md_4_808_seq_112bpm");
    sound3 = (AudioClip)Resources.Load("Sounds/md_5_1_3");
    sound4 = (AudioClip)Resources.Load("Sounds/md_5_5s");
    sound5 = (AudioClip)Resources.Load("Sounds/md_5_3s");
    sound6 = (AudioClip)Resources.Load("Sounds/md_4_808_seq_112bpm");
    sound7 = (AudioClip)Resources.Load("Sounds/md_5_1&3");
    sound8 = (AudioClip)Resources.Load("Sounds/md_5_4s");
    sound9 = (AudioClip)Resources.Load("Sounds/md_5_ 7s");
    
    // Added after the nine step sources as the separate grain source.
    aud = gameObject.AddComponent<AudioSource>(); 
    
    // The object's name selects the grain clip and volume range. Other names keep sound1 as loaded
    // above, and keep the field defaults.
    if (name == "Grain_b1")
	{
		fadeSound = false;
		soundName = "1a";
		sound1 = (AudioClip)Resources.Load("Sounds/md_4_surface_noise_hawaii");
		aud.clip = sound1;
		startTimeMin = 1;
		startTime = startTimeMin;
		// Lengths are taken in samples so that every start and length pick matches
		// aud.timeSamples.
		clipLength = sound1.samples;
		volumeMin = 0.15f;
		volumeMax = 0.65f;
		aud.reverbZoneMix = 0.0f;
	} else if (name == "Grain_b2") 
	{
		fadeSound = false;
		soundName = "2a";
		sound1 = (AudioClip)Resources.Load("Sounds/md_4_jordan-tambourine_groove_long");
		aud.clip = sound1;
		startTimeMin = 1;
		startTime = startTimeMin;
		clipLength = sound1.samples;
		volumeMin = 0.25f;
		volumeMax = 0.65f;
	} 
	
	// Runs after the name branch, so for Grain_b2 the step 1 source plays the tambourine clip
	// rather than the noise clip.
	aud1.clip = sound1;
    aud2.clip = sound2;
    aud3.clip = sound3;
    aud4.clip = sound4;
    aud5.clip = sound5;
    aud6.clip = sound6;
    aud7.clip = sound7;
    aud8.clip = sound8;
    aud9.clip = sound9;
    
    dubber = gameObject.AddComponent<AudioEchoFilter>();
    hpf = gameObject.AddComponent<AudioHighPassFilter>();
    lpf = gameObject.AddComponent<AudioLowPassFilter>();
    
    //quantized legths
    quantizedLengths [0] = 94500; //2 seconds
    quantizedLengths [1] = 189000; //4 seconds
    quantizedLengths [2] = 283500; //6 seconds
    quantizedLengths [3] = 378000; //8 seconds
    quantizedLengths [4] = 47250; //1 second;
    quantizedLengths [5] = 23625; //.5 second;

    //fill pitch array with pitches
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
    pitches[11] = 1.0f;
    pitches[12] = 1.125f;
    pitches[13] = 1.2f;
    pitches[14] = 1.25f;
    
    pitches[15] = 1.333f;
    pitches[16] = 1.4f;
    pitches[17] = 1.5f;
    pitches[18] = 1.6f;
    pitches[19] = 1.667f;
    
    pitches[20] = 2.0f;
    pitches[21] = 2.25f;
    pitches[22] = 2.4f;
    pitches[23] = 2.5f;
    pitches[24] = 2.666f;
    
    pitches[25] = 2.8f;
    pitches[26] = 3f;
    pitches[27] = 3.2f;
    pitches[28] = 3.334f;
    pitches[29] = 4.0f;

    //fill quantizedPitch array with quantized pitches
    quantizedPitches[0] = 0.0125f;
    quantizedPitches[1] = 0.125f;
    quantizedPitches[2] = 0.25f;
    quantizedPitches[3] = 0.5f;
    quantizedPitches[4] = 1.0f;
    quantizedPitches[5] = 2.0f;
    quantizedPitches[6] = 4.0f;
    quantizedPitches[7] = 8.0f;
    
    //fill quantizedDelays with delays that are quantized to BPM at 112.0
    quantizedDelays [0] = (float)1607.143;
    quantizedDelays [1] = (float)1071.429;
    quantizedDelays [2] = (float)803.571;
    quantizedDelays [3] = (float)535.714;
    quantizedDelays [4] = (float)401.786;
    quantizedDelays [5] = (float)357.143;
    quantizedDelays [6] = (float)267.857;
    quantizedDelays [7] = (float)200.893;
    quantizedDelays [8] = (float)178.571;
    quantizedDelays [9] = (float)133.929;
    quantizedDelays [10] = (float)89.286;
    quantizedDelays [11] = (float)66.964;

    // Stops any DoTick started by name on this behaviour, so only one loop advances CurrentStep.
    StopCoroutine("DoTick");

    CurrentStep = 1;

    float div = Base / 4f;       // Ticks per beat
    float sec = 60.0f / BPM;     // Length of one beat

    // With Base 4: div = 1 and sec = 0.5357, so one tick per beat; Base 8 would halve the
    // interval.
    interval = sec / div;      // Determine the tick interval
   
    // Seeds the schedule with the current time, so step 1 fires at once.
    nextTime = Time.time;
    
    StartCoroutine("DoTick");
}


    /// <summary>
    /// Each pass plays at most the one source for the current step, sleeps until the next scheduled
    /// tick, then advances the step and handles the measure wrap.
    /// </summary>
    private IEnumerator DoTick()
    {
        while (true)
        { 
            if (CurrentStep == 1) {
                // The int Range excludes its max, so this yields 0 or 1: a 50% chance to play.
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud1.Play ();
                }
            }
            if (CurrentStep == 2) {
                // Step 2 always plays and re-picks the echo delay from the beat-related table.
                dubber.delay = quantizedDelays [UnityEngine.Random.Range (0, quantizedDelays.Length)];
                aud2.pitch = 1f;
                aud2.Play ();
            }
            if (CurrentStep == 3) {
                aud3.pitch = 1.0f;
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud3.Play ();
                }
            }
            if (CurrentStep == 4) {
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud4.Play ();
                }
            }
            if (CurrentStep == 5) {
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud5.Play ();
                }
            }
            if (CurrentStep == 6) {
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud6.Play ();
                }
            }
            if (CurrentStep == 7) {
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud7.Play ();
                }
            }
            if (CurrentStep == 8) {
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud8.Play ();
                }
            }
            if (CurrentStep == 9) {
                if (UnityEngine.Random.Range (0, 2) == 0) {
                    aud9.Play ();
                }
            }
            
            // Add interval to nextTime
            nextTime = nextTime + interval;
         
            // If the loop is already late the wait is zero or negative, and the coroutine resumes
            // on the next frame and catches up.
            yield return new WaitForSeconds(nextTime - Time.time);
            CurrentStep++;
            if (CurrentStep > Step)
            {
                CurrentStep = 1;
                CurrentMeasure++;
                
                //change beats to change texture
                Step = UnityEngine.Random.Range(1,10);
                BPM = 112f;
                
                    // Uses the same formula as Start, so a Base changed in the inspector takes
                    // effect at the next measure.
                    interval = (60.0f/BPM/((float)Base/4));     // Determine the tick interval
            }
        }
    }
    
    /// <summary>
    /// Each call either starts a new grain when aud is idle, or manages the one that is playing
    /// (fading it and stopping it at the end of its window). All picks are in clip samples.
    /// </summary>
    private void playGrains() {

	// Grain_b9 skips playChance, mute and the window stop. It restarts whenever idle, uses the raw
	// integer pitchChoice as the pitch and plays at volume 0.05.
	if(name == "Grain_b9" && !aud.isPlaying) {
        	startTime = UnityEngine.Random.Range(1,clipLength);
        	// The length runs from 4410 samples up to the samples left after startTime.
        	playTime = UnityEngine.Random.Range(4410, clipLength-startTime);
            pitchChoice = UnityEngine.Random.Range(pitchMin,pitchMax);
            aud.pitch = pitchChoice;
            aud.volume = 0.05f;
            aud.timeSamples = startTime;
            aud.Play();
        }

        // Auto-unmute once 90 counts of seconds have passed since muteBeat.
        if (audMute && name != "Grain_b9" && seconds > (muteBeat+90)) {
            audMute = false;
            Debug.Log(name + " is unmuted");
        }
        
        // Range(0,1001) returns 0..1000. At playChance 999 only 1000 passes, a 1 in 1001 chance
        // per idle call; at 995 the chance is 5 in 1001.
        if (!aud.isPlaying && !audMute && UnityEngine.Random.Range (0, 1001) > playChance && name != "Grain_b9") {
            // Range(0,100) > 98 means only 99, a 1 in 100 chance. The grain still plays this call;
            // the mute blocks the next ones.
            if(UnityEngine.Random.Range (0, 100) > 98 && seconds > 60) {
                audMute = true;
                muteBeat = seconds;
                Debug.Log(name + " is muted");
            }

            // Reverses before shifting. From 1..6 the window climbs to 24..29, turns back down to
            // 0..5, then climbs again. The int Range keeps the highest index at 28.
            if (pitchMax >= 29 || pitchMin <= 0) {
                pitchInc *= -1;
            }
            pitchMin += pitchInc;
            pitchMax += pitchInc;
            pitchCounter++;

            //playback sound file
            aud.clip = sound1;
    
            //quantized playlength
            if(name != "Grain_b7") {
                // The int Range never returns playTimeNewMax itself.
                playTime = UnityEngine.Random.Range (playTimeNewMin, playTimeNewMax);
            }
			else if (name == "Grain_b7") {
				// Range(0,5) yields indices 0 to 4, so the half-second entry at index 5 is not
				// drawn here.
				playTime = quantizedLengths [UnityEngine.Random.Range (0, 5)];
			}
            // Int Range gives 50..999 ms; the float Ranges below include both ends.
            dubber.delay = UnityEngine.Random.Range (50,1000);
            dubber.decayRatio = UnityEngine.Random.Range (0.7f, 0.99f);
            dubber.dryMix = UnityEngine.Random.Range (0.25f, 1f);
            dubber.wetMix = UnityEngine.Random.Range (0.25f, 1f);
            // High-pass cutoff 750..4999 Hz, low-pass cutoff 50..249 Hz.
            hpf.cutoffFrequency = UnityEngine.Random.Range (750, 5000);
            hpf.highpassResonanceQ = UnityEngine.Random.Range (1f, 10f);
            lpf.cutoffFrequency = UnityEngine.Random.Range (50, 250);
            lpf.lowpassResonanceQ = UnityEngine.Random.Range (1f, 3.5f);
                
            //repeat mode
            if (repeatModeInc >= 8) {
                if(repeatMode == false) {
                    repeatMode = true;
                } else if (repeatMode == true) {
                    repeatMode = false;
                }
                repeatModeInc = 0;
            }

            if(name != "Grain_b7") {
                if (repeatMode == true) {
                    // Creeps forward 44..4409 samples past the last start, so consecutive grains
                    // read nearby audio.
                    startTime += UnityEngine.Random.Range (44, 4410);
                    repeatModeInc++;
                } else if (repeatMode == false) {
                    // Jumps anywhere that leaves room for playTime before the clip end.
                    startTime = UnityEngine.Random.Range(1,clipLength-playTime);
                    repeatModeInc++;
                }
            }
            
            // A start past the end wraps to 1, then a window that overruns is pulled back. For
            // example, clipLength 100000, start 98000 and playTime 5000 give a start of 95000.
            if (startTime > clipLength) {
                startTime = 1;
            }
            if (startTime + playTime > clipLength) {
                startTime = clipLength - playTime;
            }
            
            if(name == "Grain_b7") {
			    // Grain_b7 hops forward by one quantized length and restarts at 1 when the hop
			    // leaves no room.
			    startTime += quantizedLengths [UnityEngine.Random.Range (0, 5)];
				if (startTime >= clipLength || startTime + playTime > clipLength) {
		            startTime = 1;
				}            
            }
            
            aud.timeSamples = startTime;
        
            //pitch randomizer
            if (name == "Grain_b5") {
                pitchChoice = UnityEngine.Random.Range(0, 11);
            } else if (name == "Grain_b8") {
                pitchChoice = UnityEngine.Random.Range(8, 11);
            } else {
                pitchChoice = UnityEngine.Random.Range(pitchMin,pitchMax);
            }
            aud.pitch = pitches [pitchChoice];
            
            //volume randomizer
            thisVolume = UnityEngine.Random.Range(volumeMin, volumeMax);
            // Fading grains start at 0 and rise in the fade block below; thisVolume is not used
            // for them.
            if (fadeSound == true) {
                aud.volume = 0.0f;
            } else {
                aud.volume = thisVolume;
            }

            //play
            aud.Play ();
            timeCounter++;
            timeCounterOverall++;
            
            // timeCounter reaches 9 before it exceeds 8, so the length bounds change every ninth
            // grain.
            if (timeCounter > timeCounterMax) {
                timeCounter = 0;
                if(playTimeDirection == "up") {
                    // Grows the maximum by 441..44099 samples and sets the minimum to half of it.
                    // Direction flips at 1323000.
                    playTimeNewMax += UnityEngine.Random.Range (441, 44100);
                    playTimeNewMin = playTimeNewMax / 2;
                    if (playTimeNewMax >= 1323000) {
                        playTimeDirection = "down";
                    }
                } else if(playTimeDirection == "down") {
                    // Shrinks by 4410..44099 samples per step until the maximum reaches 44 or
                    // less, then flips back up.
                    playTimeNewMax -= UnityEngine.Random.Range (4410, 44100);
                    playTimeNewMin = playTimeNewMax / 2;
                    if (playTimeNewMax <= 44) {
                        playTimeDirection = "up";
                    }
                }
            }
        }
        
        //fade out
        if (aud.isPlaying && name != "Grain_b9") {
            if (fadeSound) {
                // The ramp is 0.01 per call, so the fade speed depends on how often playGrains is
                // called. The volume rises in the first half of the window and falls in the
                // second.
                if(aud.timeSamples <= startTime + (playTime*0.5f) && aud.volume < volumeMax) {
                    aud.volume += 0.01f;
                }
                if(aud.timeSamples > startTime + (playTime*0.5f)) {
                    aud.volume -= 0.01f;
                }
            }
            // timeSamples counts clip samples, so a higher pitch reaches the window end sooner in
            // real time.
            if(aud.timeSamples > startTime + playTime) {
                aud.Stop ();
                // Zeroed so that a fading grain starts silent; non-fading grains overwrite it.
                aud.volume = 0.0f;
            }
        }
	}

void Update() 
    {
        // Each number key acts only on the object whose soundName matches. Muting records
        // muteBeat, which starts the 90-count auto-unmute in playGrains.
        if(Input.GetKeyUp(KeyCode.Alpha1) && soundName == "1a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound1 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound1 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha2) && soundName == "2a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound2 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound2 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha3) && soundName == "3a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound3 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound3 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha4) && soundName == "4a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound4 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound4 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha5) && soundName == "5a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound5 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound5 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha6) && soundName == "6a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound6 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound6 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha7) && soundName == "7a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound7 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound7 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha8) && soundName == "8a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound8 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound8 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.Alpha9) && soundName == "9a") {
	        if (audMute == false) {
		        audMute = true;
		        muteBeat = seconds;
		        Debug.Log("Sound9 Off");
	        } else {
		        audMute = false;
		       	Debug.Log("Sound9 On");
		    }
	    }

        if(Input.GetKeyUp(KeyCode.L)) {
            // Lowers the threshold so grains start 5 times as often per idle call.
            playChance = 995;
            Debug.Log("playChance now " + playChance + ", sounds will play more often");
	    }

       if(Input.GetKeyUp(KeyCode.K)) {
            playChance = playChanceOriginal;
            Debug.Log("playChance now  at the originally set value: " + playChance);
	    }
    }
}
