/*
 * Drives a looping step sequencer on one GameObject: Start adds sixteen AudioSources, loads break
 * clips from Resources into the first fourteen, and starts the DoTick coroutine. Each tick, DoTick
 * starts the source whose number equals the current bar length, Step, unless that source is
 * already playing. It then waits until the next scheduled tick. When a bar ends, it picks a new
 * random bar length from 3 to 16. Update only handles key presses that change the playChance and
 * metronome fields.
 */
using UnityEngine;
using System.Collections;

public class md_15_welviza808s : MonoBehaviour
{
	/// <summary>
	/// Steps per whole note, which sets the tick length. With 4, one tick is one beat; with 8, a
	/// tick is half a beat.
	/// </summary>
	public int Base = 4;
	/// <summary>
	/// Bar length in ticks, and also which source (1 to 16) DoTick triggers. DoTick replaces it
	/// with a random value at the end of every bar.
	/// </summary>
	public int Step = 1;
	public float BPM = 112f;
	/// <summary>
	/// Seconds between ticks, computed as (60 / BPM) / (Base / 4).
	/// </summary>
	private float interval;
	/// <summary>
	/// Absolute Time.time of the next tick. Each tick adds to it rather than to the current time.
	/// </summary>
	private float nextTime;

	public int CurrentStep = 1; //one based step counter 
	public int CurrentMeasure = 1; //one based bar counter

	public bool metronome;
	private int seconds;
	/// <summary>
	/// Holds the same clips as sound1 to sound16, in the same order, indexed from 0.
	/// </summary>
	private AudioClip[] clips = new AudioClip[16];
	/// <summary>
	/// L sets it to 995 and K restores the value saved in Start.
	/// </summary>
	private int playChance = 999;
	private int muteBeat;
	private bool repeatMode = true;
	private int playChanceOriginal;
	private int repeatModeInc;
	private int timeCounter;
	private int timeCounterOverall;
	private int timeCounterMax = 8;
	private int startTime = 1;
	private int playTime = 22050;
	private int playTimeNewMax = 44;
	private int playTimeNewMin = 4;
	private int startTimeMin;
	private int clipLength; //current clip length in samples
	private int pitchCounter;
	private int beatCounter;
	private string soundName;
	private string playTimeDirection = "up";
	private float[] pitches = new float[30]; //the array of all possible pitches or speeds --- can be modified in Start()
	private int[] quantizedLengths = new int[6]; //an array of aligned clip lengths to the sample based on music theory relationships
	private float[] quantizedPitches = new float[8]; //an array of aligned pitch changes to the sample based on music theory relationships
	private float[] quantizedDelays = new float[12]; //an array of aligned clip delay times based on music theory relationships
	private int pitchChoice = 11; //currently selected pitch
	private int pitchInc = 1;
	private int pitchMin = 1;
	private int pitchMax = 6;
	private bool audMute;
	private float volumeMin;
	private float volumeMax;
	private float thisVolume;
	private bool fadeSound;

	/// <summary>
	/// Start replaces all sixteen with newly added components, so values assigned before Start are
	/// not kept.
	/// </summary>
	public AudioSource aud1, aud2, aud3, aud4, aud5, aud6, aud7, aud8, aud9, aud10, aud11, aud12, aud13, aud14, aud15, aud16;
	public AudioClip sound1, sound2, sound3, sound4, sound5, sound6, sound7, sound8, sound9, sound10, sound11, sound12, sound13, sound14, sound15, sound16;
	public AudioEchoFilter dubber;
	public AudioHighPassFilter hpf;
	public AudioLowPassFilter lpf;

	void Start()
	{
		// Saved before any key press, so K can restore the starting value.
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
		aud10 = gameObject.AddComponent<AudioSource>();
		aud11 = gameObject.AddComponent<AudioSource>();
		aud12 = gameObject.AddComponent<AudioSource>();
		aud13 = gameObject.AddComponent<AudioSource>();
		aud14 = gameObject.AddComponent<AudioSource>();
		aud15 = gameObject.AddComponent<AudioSource>();
		aud16 = gameObject.AddComponent<AudioSource>();

		// Only sound1 to sound14 are loaded here. sound15 and sound16 keep whatever value they
		// already hold.
		sound1 = (AudioClip)Resources.Load("Sounds/welviza_808_break_3s");
		sound2 = (AudioClip)Resources.Load("Sounds/welviza_808_break_4s");
		sound3 = (AudioClip)Resources.Load("Sounds/welviza_808_break_5s");
		sound4 = (AudioClip)Resources.Load("Sounds/welviza_808_break_6s");
		sound5 = (AudioClip)Resources.Load("Sounds/welviza_808_break_7s");
		sound6 = (AudioClip)Resources.Load("Sounds/welviza_808_break_8s");
		sound7 = (AudioClip)Resources.Load("Sounds/welviza_808_break_9s");
		sound8 = (AudioClip)Resources.Load("Sounds/welviza_808_break_10s");
		sound9 = (AudioClip)Resources.Load("Sounds/welviza_808_break_11s");
		sound10 = (AudioClip)Resources.Load("Sounds/welviza_808_break_12s");
		sound11 = (AudioClip)Resources.Load("Sounds/welviza_808_break_13s");
		sound12 = (AudioClip)Resources.Load("Sounds/welviza_808_break_14s");
		sound13 = (AudioClip)Resources.Load("Sounds/welviza_808_break_15s");
		sound14 = (AudioClip)Resources.Load("Sounds/welviza_808_break_16s");

		aud1.clip = sound1;
		aud2.clip = sound2;
		aud3.clip = sound3;
		aud4.clip = sound4;
		aud5.clip = sound5;
		aud6.clip = sound6;
		aud7.clip = sound7;
		aud8.clip = sound8;
		aud9.clip = sound9;
		aud10.clip = sound10;
		aud11.clip = sound11;
		aud12.clip = sound12;
		aud13.clip = sound13;
		aud14.clip = sound14;
		// These two sources get sound15 and sound16 as they stand, since Start does not load them.
		aud15.clip = sound15;
		aud16.clip = sound16;

		clips[0] = sound1;
		clips[1] = sound2;
		clips[2] = sound3;
		clips[3] = sound4;
		clips[4] = sound5;
		clips[5] = sound6;
		clips[6] = sound7;
		clips[7] = sound8;
		clips[8] = sound9;
		clips[9] = sound10;
		clips[10] = sound11;
		clips[11] = sound12;
		clips[12] = sound13;
		clips[13] = sound14;
		clips[14] = sound15;
		clips[15] = sound16;

		// The echo, high-pass and low-pass filters are added but left disabled.
		dubber = gameObject.AddComponent<AudioEchoFilter>();
		dubber.enabled = false;

		hpf = gameObject.AddComponent<AudioHighPassFilter>();
		hpf.enabled = false;

		lpf = gameObject.AddComponent<AudioLowPassFilter>();
		lpf.enabled = false;

		quantizedLengths[0] = 94500;
		quantizedLengths[1] = 189000;
		quantizedLengths[2] = 283500;
		quantizedLengths[3] = 378000;
		quantizedLengths[4] = 47250;
		quantizedLengths[5] = 23625;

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
		pitches[11] = 1f;
		pitches[12] = 1.125f;
		pitches[13] = 1.2f;
		pitches[14] = 1.25f;
		pitches[15] = 1.333f;
		pitches[16] = 1.4f;
		pitches[17] = 1.5f;
		pitches[18] = 1.6f;
		pitches[19] = 1.667f;
		pitches[20] = 2f;
		pitches[21] = 2.25f;
		pitches[22] = 2.4f;
		pitches[23] = 2.5f;
		pitches[24] = 2.666f;
		pitches[25] = 2.8f;
		pitches[26] = 3f;
		pitches[27] = 3.2f;
		pitches[28] = 3.334f;
		pitches[29] = 4f;

		quantizedPitches[0] = 0.0125f;
		quantizedPitches[1] = 0.125f;
		quantizedPitches[2] = 0.25f;
		quantizedPitches[3] = 0.5f;
		quantizedPitches[4] = 1f;
		quantizedPitches[5] = 2f;
		quantizedPitches[6] = 4f;
		quantizedPitches[7] = 8f;

		quantizedDelays[0] = 1607.143f;
		quantizedDelays[1] = 1071.429f;
		quantizedDelays[2] = 803.571f;
		quantizedDelays[3] = 535.714f;
		quantizedDelays[4] = 401.786f;
		quantizedDelays[5] = 357.143f;
		quantizedDelays[6] = 267.857f;
		quantizedDelays[7] = 200.893f;
		quantizedDelays[8] = 178.571f;
		quantizedDelays[9] = 133.929f;
		quantizedDelays[10] = 89.286f;
		quantizedDelays[11] = 66.964f;

		// Stops a DoTick that was started by name on this behaviour before starting a new one.
		StopCoroutine("DoTick");
		CurrentStep = 1;
		// With Base 4 and BPM 112, spb is 1 and secPerBeat is 60/112 ≈ 0.5357, so interval ≈
		// 0.5357 s.
		var spb = Base / 4f;
		var secPerBeat = (60f / BPM);
		interval = secPerBeat / spb;
		// Starting from now makes the first tick play at once; later ticks are timed from this
		// point.
		nextTime = Time.time;

		StartCoroutine("DoTick");
	}



	/// <summary>
	/// Loops forever, one iteration per tick. It plays, waits, then advances CurrentStep, and rolls
	/// over to the next bar after Step ticks.
	/// </summary>
	IEnumerator DoTick()
	{
		while (true)
		{
			Debug.Log("bop");
			// Step selects the source, not CurrentStep. So in a five-tick bar, aud5 is triggered
			// on each tick but only restarts once it has stopped.
			if (Step == 1) { Play1(); }
			if (Step == 2) { Play2(); }
			if (Step == 3) { Play3(); }
			if (Step == 4) { Play4(); }
			if (Step == 5) { Play5(); }
			if (Step == 6) { Play6(); }
			if (Step == 7) { Play7(); }
			if (Step == 8) { Play8(); }
			if (Step == 9) { Play9(); }
			if (Step == 10) { Play10(); }
			if (Step == 11) { Play11(); }
			if (Step == 12) { Play12(); }
			if (Step == 13) { Play13(); }
			if (Step == 14) { Play14(); }
			if (Step == 15) { Play15(); }
			if (Step == 16) { Play16(); }
			// The wait is measured to an absolute target, so a frame that runs late shortens the
			// next wait instead of pushing back every later tick. If the target has already
			// passed, the wait is negative and it ends on the next frame.
			nextTime += interval;
			yield return new WaitForSeconds(nextTime - Time.time);
			// Counts from 1. With Step 5, ticks run 1 to 5, and a sixth increment wraps to 1 and
			// starts a new bar.
			CurrentStep++;

			if (CurrentStep > Step)
			{
				CurrentStep = 1;
				CurrentMeasure++;
				// The integer overload excludes the upper bound, so the new bar length is 3 to 16.
				// This always matches one of the sixteen sources.
				Step = Random.Range(3, 17);
				// BPM is reset to 112 each bar, and interval is recomputed with the same formula
				// as Start. Any change to BPM made during the bar is therefore dropped here.
				BPM = 112f;
				interval = (60f / BPM) / (Base / 4f);
			}
		}
	}

	/// <summary>
	/// Play1 to Play16 follow the same pattern. Each starts its own source from the beginning only
	/// if the source is silent, so a long clip is never cut off by a later tick.
	/// </summary>
	void Play1()
	{
		if (!aud1.isPlaying)
		{
			aud1.Play();
		}
	}
	void Play2()
	{
		if (!aud2.isPlaying)
		{
			aud2.Play();
		}
	}
	void Play3()
	{
		if (!aud3.isPlaying)
		{
			aud3.Play();
		}
	}
	void Play4()
	{
		if (!aud4.isPlaying)
		{
			aud4.Play();
		}
	}
	void Play5()
	{
		if (!aud5.isPlaying)
		{
			aud5.Play();
		}
	}
	void Play6()
	{
		if (!aud6.isPlaying)
		{
			aud6.Play();
		}
	}
	void Play7()
	{
		if (!aud7.isPlaying)
		{
			aud7.Play();
		}
	}
	void Play8()
	{
		if (!aud8.isPlaying)
		{
			aud8.Play();
		}
	}
	void Play9()
	{
		if (!aud9.isPlaying)
		{
			aud9.Play();
		}
	}
	void Play10()
	{
		if (!aud10.isPlaying)
		{
			aud10.Play();
		}
	}
	void Play11()
	{
		if (!aud11.isPlaying)
		{
			aud11.Play();
		}
	}
	void Play12()
	{
		if (!aud12.isPlaying)
		{
			aud12.Play();
		}
	}
	void Play13()
	{
		if (!aud13.isPlaying)
		{
			aud13.Play();
		}
	}
	void Play14()
	{
		if (!aud14.isPlaying)
		{
			aud14.Play();
		}
	}
	void Play15()
	{
		if (!aud15.isPlaying)
		{
			aud15.Play();
		}
	}
	void Play16()
	{
		if (!aud16.isPlaying)
		{
			aud16.Play();
		}
	}
	/// <summary>
	/// Polls key releases once per frame. It does not touch DoTick's timing.
	/// </summary>
	void Update()
	{
		// GetKeyUp fires once when the key is released, not while it is held.
		if (Input.GetKeyUp(KeyCode.L))
		{
			playChance = 995;
			Debug.Log("playChance now " + playChance + ", sounds will play more often");
		}
		if (Input.GetKeyUp(KeyCode.K))
		{
			playChance = playChanceOriginal;
			Debug.Log("playChance now  at the originally set value: " + playChance);
		}
		// Toggles the flag and logs its new state.
		if (Input.GetKeyUp(KeyCode.M))
		{
			if (!metronome)
			{
				metronome = true;
				Debug.Log("metronome on");
			}
			else if (metronome)
			{
				metronome = false;
				Debug.Log("metronome off");
			}
		}
	}
}
