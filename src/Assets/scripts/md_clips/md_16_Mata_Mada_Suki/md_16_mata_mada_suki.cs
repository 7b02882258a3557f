/*
 * Plays randomized, effect-processed audio clips for one GameObject, and the object's name decides
 * its role. An object named sound1 runs a scheduler on the DSP clock: two child players take
 * turns, and each one gets a random clip from a ten-clip bank and new random echo, filter, chorus
 * and distortion settings about a second before its start time. Objects named sound2 to sound11
 * each own one AudioSource whose clip is chosen by the name. When that source is idle it may start
 * with random pitch, effects and volume, and it is stopped after a random number of samples. A
 * one-second counter stops all new activity after a random 480 to 539 seconds.
 */
using System;
using UnityEngine;

public class md_16_mata_mada_suki : MonoBehaviour
{
	/// <summary>
	/// Unity calls this before the first Update, which relies on the tables, players and effect
	/// arrays built here.
	/// </summary>
	private void Start()
	{
		// tickTock runs once a second, starting one second in, so seconds counts elapsed whole
		// seconds for the endTime check in Update.
		InvokeRepeating("tickTock", 1f, 1f);
		// Integer Range excludes the upper bound, so endTime is 480 to 539.
		this.endTime = UnityEngine.Random.Range(480, 540);
		// These components form the single-voice chain used by every name except sound1;
		// AddComponent leaves them enabled, so chorus and distortion stay on unless Update turns
		// them off.
		this.aud = gameObject.AddComponent<AudioSource>();
		this.dubber = gameObject.AddComponent<AudioEchoFilter>();
		this.hpf = gameObject.AddComponent<AudioHighPassFilter>();
		this.lpf = gameObject.AddComponent<AudioLowPassFilter>();
		this.distortion = gameObject.AddComponent<AudioDistortionFilter>();
		this.chorus = gameObject.AddComponent<AudioChorusFilter>();
		this.sound2 = Resources.Load("Sounds/mata_mada_suki_2bars_kick") as AudioClip;
		this.sound3 = Resources.Load("Sounds/mata_mada_suki_2bars_rim&snare") as AudioClip;
		this.sound4 = Resources.Load("Sounds/mata_mada_suki_2bars_hihat") as AudioClip;
		this.sound5 = Resources.Load("Sounds/mata_mada_suki_2bars_crash") as AudioClip;
		this.sound6 = Resources.Load("Sounds/mata_mada_suki_8bars_hihat") as AudioClip;
		this.sound7 = Resources.Load("Sounds/mata_mada_suki_8bars_rim&snare") as AudioClip;
		this.sound8 = Resources.Load("Sounds/mata_mada_suki_8bars_bass") as AudioClip;
		this.sound9 = Resources.Load("Sounds/mata_mada_suki_melody1") as AudioClip;
		this.sound10 = Resources.Load("Sounds/mata_mada_suki_melody2") as AudioClip;
		this.sound11 = Resources.Load("Sounds/mata_mada_suki_melody3") as AudioClip;
		// The GameObject name picks this voice's clip; a name matching none of these, such as
		// sound1, leaves aud with no clip.
		if (name == "sound2")
		{
			this.aud.clip = this.sound2;
		}
		if (name == "sound3")
		{
			this.aud.clip = this.sound3;
		}
		if (name == "sound4")
		{
			this.aud.clip = this.sound4;
		}
		if (name == "sound5")
		{
			this.aud.clip = this.sound5;
		}
		if (name == "sound6")
		{
			this.aud.clip = this.sound6;
		}
		if (name == "sound7")
		{
			this.aud.clip = this.sound7;
		}
		if (name == "sound8")
		{
			this.aud.clip = this.sound8;
		}
		if (name == "sound9")
		{
			this.aud.clip = this.sound9;
		}
		if (name == "sound10")
		{
			this.aud.clip = this.sound10;
		}
		if (name == "sound11")
		{
			this.aud.clip = this.sound11;
		}
		this.quantizedPitches[0] = 0.0625f;
		this.quantizedPitches[1] = 0.125f;
		this.quantizedPitches[2] = 0.25f;
		this.quantizedPitches[3] = 0.5f;
		this.quantizedPitches[4] = 1f;
		this.quantizedPitches[5] = 2f;
		this.quantizedPitches[6] = 1f;
		this.quantizedPitches[7] = 1f;
		this.quantizedPitches1[0] = 0.125f;
		this.quantizedPitches1[1] = 0.25f;
		this.quantizedPitches1[2] = 0.5f;
		this.quantizedPitches1[3] = 0.5625f;
		this.quantizedPitches1[4] = 0.6f;
		this.quantizedPitches1[5] = 0.625f;
		this.quantizedPitches1[6] = 0.666f;
		this.quantizedPitches1[7] = 0.7f;
		this.quantizedPitches1[8] = 0.75f;
		this.quantizedPitches1[9] = 0.8f;
		this.quantizedPitches1[10] = 0.8335f;
		this.quantizedPitches1[11] = 1f;
		this.quantizedPitches1[12] = 1.125f;
		this.quantizedPitches1[13] = 1.2f;
		this.quantizedPitches1[14] = 1.25f;
		this.quantizedPitches1[15] = 1.333f;
		this.quantizedPitches1[16] = 1.4f;
		this.quantizedPitches1[17] = 1.5f;
		this.quantizedPitches1[18] = 1.6f;
		this.quantizedPitches1[19] = 1.667f;
		this.quantizedPitches1[20] = 2f;
		this.quantizedPitches1[21] = 2.25f;
		this.quantizedPitches1[22] = 2.4f;
		this.quantizedPitches1[23] = 2.5f;
		this.quantizedPitches1[24] = 2.666f;
		this.quantizedPitches1[25] = 2.8f;
		this.quantizedPitches1[26] = 3f;
		this.quantizedPitches1[27] = 3.2f;
		this.quantizedPitches1[28] = 3.334f;
		this.quantizedPitches1[29] = 4f;
		// AudioEchoFilter.delay is in milliseconds, so a random echo time from about 2.1 s down to
		// 88 ms is chosen on each play.
		this.quantizedDelays[0] = 2117.647f;
		this.quantizedDelays[1] = 1411.765f;
		this.quantizedDelays[2] = 1058.824f;
		this.quantizedDelays[3] = 705.882f;
		this.quantizedDelays[4] = 529.412f;
		this.quantizedDelays[5] = 470.588f;
		this.quantizedDelays[6] = 352.941f;
		this.quantizedDelays[7] = 264.706f;
		this.quantizedDelays[8] = 235.294f;
		this.quantizedDelays[9] = 176.471f;
		this.quantizedDelays[10] = 117.647f;
		this.quantizedDelays[11] = 88.235f;
		// These are sample counts compared against timeSamples in Update, truncated to whole
		// samples; for example, 1945.5883 becomes 1945.
		this.quantizedLengths[0] = (int)Mathf.Floor(1945.5883f);
		this.quantizedLengths[1] = (int)Mathf.Floor(3891.1765f);
		this.quantizedLengths[2] = (int)Mathf.Floor(7782.353f);
		this.quantizedLengths[3] = (int)Mathf.Floor(15564.706f);
		this.quantizedLengths[4] = (int)Mathf.Floor(31129.412f);
		this.quantizedLengths[5] = (int)Mathf.Floor(62258.824f);
		this.quantizedLengths[6] = (int)Mathf.Floor(93388.234f);
		this.quantizedLengths[7] = (int)Mathf.Floor(124517.65f);
		this.quantizedLengths[8] = (int)Mathf.Floor(249035.3f);
		this.quantizedLengths[9] = (int)Mathf.Floor(373552.94f);
		this.quantizedLengths[10] = (int)Mathf.Floor(498070.6f);
		this.quantizedLengths[11] = (int)Mathf.Floor(622588.25f);
		this.quantizedLengths[12] = (int)Mathf.Floor(747105.9f);
		this.quantizedLengths[13] = (int)Mathf.Floor(871623.56f);
		this.quantizedLengths[14] = (int)Mathf.Floor(996141.2f);
		this.clipBank[0] = Resources.Load("Sounds/mata_mada_suki_8bars_1") as AudioClip;
		this.clipBank[1] = Resources.Load("Sounds/mata_mada_suki_8bars_2") as AudioClip;
		this.clipBank[2] = Resources.Load("Sounds/mata_mada_suki_8bars_3") as AudioClip;
		this.clipBank[3] = Resources.Load("Sounds/mata_mada_suki_8bars_4") as AudioClip;
		this.clipBank[4] = Resources.Load("Sounds/mata_mada_suki_8bars_5") as AudioClip;
		this.clipBank[5] = Resources.Load("Sounds/mata_mada_suki_8bars_6") as AudioClip;
		this.clipBank[6] = Resources.Load("Sounds/mata_mada_suki_8bars_7") as AudioClip;
		this.clipBank[7] = Resources.Load("Sounds/mata_mada_suki_8bars_8") as AudioClip;
		this.clipBank[8] = Resources.Load("Sounds/mata_mada_suki_8bars_9") as AudioClip;
		this.clipBank[9] = Resources.Load("Sounds/mata_mada_suki_8bars_10") as AudioClip;
		// Builds two child players, ClipPlayer0 and ClipPlayer1, each with its own effect chain,
		// so one can be reconfigured while the other is still sounding.
		for (int i = 0; i < 2; i++)
		{
			GameObject temp = new GameObject("ClipPlayer" + i);
			temp.transform.parent = gameObject.transform;
			this.audioSources[i] = temp.AddComponent<AudioSource>();
			if (i == 0)
			{
				this.dubber0 = temp.AddComponent<AudioEchoFilter>();
				this.hpf0 = temp.AddComponent<AudioHighPassFilter>();
				this.lpf0 = temp.AddComponent<AudioLowPassFilter>();
				this.distortion0 = temp.AddComponent<AudioDistortionFilter>();
				this.chorus0 = temp.AddComponent<AudioChorusFilter>();
			}
			else if (i == 1)
			{
				this.dubber1 = temp.AddComponent<AudioEchoFilter>();
				this.hpf1 = temp.AddComponent<AudioHighPassFilter>();
				this.lpf1 = temp.AddComponent<AudioLowPassFilter>();
				this.distortion1 = temp.AddComponent<AudioDistortionFilter>();
				this.chorus1 = temp.AddComponent<AudioChorusFilter>();
			}
		}
		// The first start is two seconds ahead on the DSP clock; Update prepares a segment once
		// its start is under a second away, so it gets about a second of frames to do so.
		this.nextEventTime = AudioSettings.dspTime + 2.0;
		this.running = true;
		// These arrays let Update reach the current player's chain by indexing with flip.
		this.delayArray[0] = this.dubber0;
		this.delayArray[1] = this.dubber1;
		this.hpfArray[0] = this.hpf0;
		this.hpfArray[1] = this.hpf1;
		this.lpfArray[0] = this.lpf0;
		this.lpfArray[1] = this.lpf1;
		this.distortionArray[0] = this.distortion0;
		this.distortionArray[1] = this.distortion1;
		this.chorusArray[0] = this.chorus0;
		this.chorusArray[1] = this.chorus1;
	}

	public void tickTock()
	{
		this.seconds++;
	}

	/// <summary>
	/// Called every frame: sound1 drives the two scheduled players, and every other name drives its
	/// single aud voice.
	/// </summary>
	private void Update()
	{
		// Once seconds passes endTime, haveSaidEnd stays true, and Update no longer starts,
		// schedules or cuts off any sound.
		if (this.seconds > this.endTime)
		{
			this.haveSaidEnd = true;
		}
		if (!this.haveSaidEnd)
		{
			// This draw happens every frame for every voice; only 0 is below playChance, so an
			// idle voice starts on about one frame in 1500.
			int playChanceTester = UnityEngine.Random.Range(0, this.upperChanceLimit);
			if (name == "sound1")
			{
				if (!this.running)
				{
					return;
				}
				// Fires once the next start is under a second away, so the clip and effects are
				// set before that time; nextEventTime then moves on a full segment, so this fires
				// once per segment.
				if (AudioSettings.dspTime + 1.0 > this.nextEventTime)
				{
					// Both slots get a new random clip, but only the slot for the current flip is
					// loaded into a player.
					this.clips[0] = this.clipBank[UnityEngine.Random.Range(0, 10)];
					this.clips[1] = this.clipBank[UnityEngine.Random.Range(0, 10)];
					this.audioSources[this.flip].clip = this.clips[this.flip];
					UnityEngine.Random.Range(0, 2);
					// PlayScheduled starts at an exact DSP time, so segments join back to back
					// however frames are timed.
					this.audioSources[this.flip].PlayScheduled(this.nextEventTime);
					UnityEngine.Debug.Log(name + " playing " + this.audioSources[this.flip].clip + " next go round");
					this.audioSources[this.flip].pitch = 1f;
					this.audioSources[this.flip].reverbZoneMix = UnityEngine.Random.Range(0f, 1f);
					this.delayArray[this.flip].delay = this.quantizedDelays[UnityEngine.Random.Range(0, this.quantizedDelays.Length)];
					this.delayArray[this.flip].decayRatio = UnityEngine.Random.Range(0.7f, 0.99f);
					this.delayArray[this.flip].dryMix = 1f;
					this.delayArray[this.flip].wetMix = UnityEngine.Random.Range(0.1f, 0.25f);
					// Four equally likely setups: low-pass only, high-pass with chorus, all three,
					// or none. Cutoffs and chorus values below are randomized in every case.
					int filterSelector = UnityEngine.Random.Range(0, 4);
					if (filterSelector == 0)
					{
						this.hpfArray[this.flip].enabled = false;
						this.lpfArray[this.flip].enabled = true;
						this.chorusArray[this.flip].enabled = false;
					}
					else if (filterSelector == 1)
					{
						this.hpfArray[this.flip].enabled = true;
						this.lpfArray[this.flip].enabled = false;
						this.chorusArray[this.flip].enabled = true;
					}
					else if (filterSelector == 2)
					{
						this.hpfArray[this.flip].enabled = true;
						this.lpfArray[this.flip].enabled = true;
						this.chorusArray[this.flip].enabled = true;
					}
					else if (filterSelector == 3)
					{
						this.hpfArray[this.flip].enabled = false;
						this.lpfArray[this.flip].enabled = false;
						this.chorusArray[this.flip].enabled = false;
					}
					this.hpfArray[this.flip].cutoffFrequency = UnityEngine.Random.Range(50, 5000);
					this.hpfArray[this.flip].highpassResonanceQ = UnityEngine.Random.Range(1f, 3.5f);
					this.lpfArray[this.flip].cutoffFrequency = UnityEngine.Random.Range(50, 5000);
					this.lpfArray[this.flip].lowpassResonanceQ = UnityEngine.Random.Range(1f, 3.5f);
					this.distortionArray[this.flip].distortionLevel = UnityEngine.Random.Range(0f, 0.5f);
					this.chorusArray[this.flip].delay = UnityEngine.Random.Range(0.1f, 100f);
					this.chorusArray[this.flip].depth = UnityEngine.Random.Range(0f, 1f);
					this.chorusArray[this.flip].dryMix = 1f;
					this.chorusArray[this.flip].rate = UnityEngine.Random.Range(0f, 20f);
					this.chorusArray[this.flip].wetMix1 = UnityEngine.Random.Range(0f, 0.7f);
					this.chorusArray[this.flip].wetMix2 = UnityEngine.Random.Range(0f, 0.5f);
					this.chorusArray[this.flip].wetMix3 = UnityEngine.Random.Range(0f, 0.3f);
					this.audioSources[this.flip].volume = UnityEngine.Random.Range(this.volumeMin, this.volumeMax);
					// This caps volume at half of volumeMax, 0.175 with the defaults. Pitch was
					// set to 1 just above, so here only distortion above 0.2 triggers it.
					if (this.audioSources[this.flip].pitch > 2f || this.distortionArray[this.flip].distortionLevel > 0.2f)
					{
						this.audioSources[this.flip].volume = UnityEngine.Random.Range(this.volumeMin, this.volumeMax * 0.5f);
					}
					// Advances by one segment: 60 / 85 * 32 is about 22.59 s with the defaults.
					// Adding to the previous scheduled time rather than the current clock keeps
					// the segments from drifting.
					this.nextEventTime += 60f / this.bpm * this.numBeatsPerSegment;
					// Alternates between 0 and 1, so the next segment goes to the other player
					// while this one plays.
					this.flip = 1 - this.flip;
					return;
				}
			}
			else if (!this.aud.isPlaying && !this.audMute && playChanceTester < this.playChance)
			{
				// Reached only by names other than sound1, when the voice is idle and the
				// one-in-1500 draw passes; this class never sets audMute.
				this.hpf.enabled = false;
				this.lpf.enabled = false;
				// Five outcomes: 3 turns on only the high-pass, 4 only the low-pass, and 0 to 2
				// leave both off.
				int filterSelector = UnityEngine.Random.Range(0, 5);
				if (filterSelector == 3)
				{
					this.hpf.enabled = true;
				}
				if (filterSelector == 4)
				{
					this.lpf.enabled = true;
				}
				// sound2 and sound8 play with no filters, chorus or distortion; this runs on every
				// start, so those stay off for these names.
				if (name == "sound2" || name == "sound8")
				{
					this.hpf.enabled = false;
					this.lpf.enabled = false;
					this.chorus.enabled = false;
					this.distortion.enabled = false;
				}
				this.dubber.delay = this.quantizedDelays[UnityEngine.Random.Range(0, this.quantizedDelays.Length)];
				this.dubber.decayRatio = UnityEngine.Random.Range(0.7f, 0.99f);
				this.dubber.dryMix = 1f;
				this.dubber.wetMix = UnityEngine.Random.Range(0.1f, 0.75f);
				this.hpf.cutoffFrequency = UnityEngine.Random.Range(50, 5000);
				this.hpf.highpassResonanceQ = UnityEngine.Random.Range(1f, 3.5f);
				this.lpf.cutoffFrequency = UnityEngine.Random.Range(50, 5000);
				this.lpf.lowpassResonanceQ = UnityEngine.Random.Range(1f, 3.5f);
				this.distortion.distortionLevel = UnityEngine.Random.Range(0f, 0.5f);
				this.chorus.delay = UnityEngine.Random.Range(0.1f, 100f);
				this.chorus.depth = UnityEngine.Random.Range(0f, 1f);
				this.chorus.dryMix = 1f;
				this.chorus.rate = UnityEngine.Random.Range(0f, 20f);
				this.chorus.wetMix1 = UnityEngine.Random.Range(0f, 0.7f);
				this.chorus.wetMix2 = UnityEngine.Random.Range(0f, 0.5f);
				this.chorus.wetMix3 = UnityEngine.Random.Range(0f, 0.3f);
				// Pitch comes from the 30-entry table, 0.125 to 4. sound2 and sound8 use indices 2
				// to 20, which gives 0.5 to 2.0, and each voice's first play is forced to 1.
				this.aud.pitch = this.quantizedPitches1[UnityEngine.Random.Range(0, this.quantizedPitches1.Length)];
				if (name == "sound2" || name == "sound8")
				{
					this.aud.pitch = this.quantizedPitches1[UnityEngine.Random.Range(2, 21)];
				}
				if (this.firstTime)
				{
					this.aud.pitch = 1f;
				}
				// playTime by name: sound2 to sound5 get 1945 to 249035 samples (indices 0 to 8),
				// sound6 to sound8 get 124517 to 996141 (indices 7 to 14), and sound9 to sound11
				// get 1945 to 124517 (indices 0 to 7). Other names keep the previous value, 22050
				// at first.
				if (name == "sound2" || name == "sound3" || name == "sound4" || name == "sound5")
				{
					this.playTime = this.quantizedLengths[UnityEngine.Random.Range(0, 9)];
				}
				if (name == "sound6" || name == "sound7" || name == "sound8")
				{
					this.playTime = this.quantizedLengths[UnityEngine.Random.Range(7, this.quantizedLengths.Length)];
				}
				if (name == "sound9" || name == "sound10" || name == "sound11")
				{
					this.playTime = this.quantizedLengths[UnityEngine.Random.Range(0, 8)];
				}
				// Playback begins one sample in, and the stop check below measures playTime from
				// this same offset.
				this.startTime = 1;
				this.aud.timeSamples = this.startTime;
				this.aud.reverbZoneMix = UnityEngine.Random.Range(0f, 1f);
				if (name == "sound8")
				{
					this.aud.reverbZoneMix = 0f;
				}
				// Volume is drawn from 0.05 to 0.35. sound6, distortion over 0.2 or pitch over 2
				// caps it at 0.175. sound2 then overrides it to 0.2625 to 0.35, whatever cap
				// applied before.
				this.thisVolume = UnityEngine.Random.Range(this.volumeMin, this.volumeMax);
				if (name == "sound6" || this.distortion.distortionLevel > 0.2f || this.aud.pitch > 2f)
				{
					this.thisVolume = UnityEngine.Random.Range(this.volumeMin, this.volumeMax * 0.5f);
				}
				if (name == "sound2")
				{
					this.thisVolume = UnityEngine.Random.Range(this.volumeMax * 0.75f, this.volumeMax);
				}
				this.aud.volume = this.thisVolume;
				this.aud.Play();
				if (this.firstTime)
				{
					this.firstTime = false;
				}
			}
			// Stops a voice after playTime samples of the clip. timeSamples moves through the clip
			// at the playback pitch, so at pitch 2 the cut comes twice as soon in real time; a
			// clip shorter than playTime ends by itself.
			if (this.aud.isPlaying && this.aud.timeSamples >= this.startTime + this.playTime)
			{
				this.aud.Stop();
			}
		}
	}

	/// <summary>
	/// Tempo used with numBeatsPerSegment to space the scheduled segments in seconds.
	/// </summary>
	public float bpm = 85f;

	public int numBeatsPerSegment = 32;

	/// <summary>
	/// Time on the DSP clock, in seconds, at which the next segment is scheduled to start.
	/// </summary>
	private double nextEventTime;

	/// <summary>
	/// Index, 0 or 1, of the child player that is set up next.
	/// </summary>
	private int flip;

	public AudioClip[] clips = new AudioClip[2];

	public AudioClip[] clipBank = new AudioClip[10];

	private AudioSource[] audioSources = new AudioSource[2];

	private bool running;

	/// <summary>
	/// Bounds for the random volume picks in both modes.
	/// </summary>
	private float volumeMin = 0.05f;

	private float volumeMax = 0.35f;

	private float thisVolume;

	public AudioEchoFilter dubber0;

	public AudioEchoFilter dubber1;

	private AudioEchoFilter[] delayArray = new AudioEchoFilter[2];

	public AudioHighPassFilter hpf0;

	public AudioHighPassFilter hpf1;

	private AudioHighPassFilter[] hpfArray = new AudioHighPassFilter[2];

	public AudioLowPassFilter lpf0;

	public AudioLowPassFilter lpf1;

	private AudioLowPassFilter[] lpfArray = new AudioLowPassFilter[2];

	public AudioDistortionFilter distortion0;

	public AudioDistortionFilter distortion1;

	private AudioDistortionFilter[] distortionArray = new AudioDistortionFilter[2];

	public AudioChorusFilter chorus0;

	public AudioChorusFilter chorus1;

	private AudioChorusFilter[] chorusArray = new AudioChorusFilter[2];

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

	public AudioEchoFilter dubber;

	public AudioHighPassFilter hpf;

	public AudioLowPassFilter lpf;

	public AudioDistortionFilter distortion;

	public AudioChorusFilter chorus;

	private float[] quantizedDelays = new float[12];

	private float[] quantizedPitches = new float[8];

	private float[] quantizedPitches1 = new float[30];

	private int[] quantizedLengths = new int[15];

	/// <summary>
	/// An idle voice starts on a frame when a draw from 0 to upperChanceLimit minus 1 is below
	/// playChance.
	/// </summary>
	private int upperChanceLimit = 1500;

	private int playChance = 1;

	private bool firstTime = true;

	private bool audMute;

	private bool haveSaidEnd;

	/// <summary>
	/// Seconds after which nothing new starts; Start sets it.
	/// </summary>
	private int endTime;

	private int seconds;

	private int muteBeat;

	private string chanceMode;

	private int thisMode;

	private int pattern;

	private int startTime = 1;

	private int startTimeMin;

	/// <summary>
	/// Number of clip samples a voice plays before Update stops it; each start replaces it for the
	/// names sound2 to sound11.
	/// </summary>
	private int playTime = 22050;

	private int playTimeNewMax = 44;

	private int playTimeNewMin = 4;

	private int clipLength;
}
