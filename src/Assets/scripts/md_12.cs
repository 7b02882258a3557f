/*
 * Drives an additive step sequencer. Start creates thirteen AudioSources and the echo, high-pass
 * and low-pass filters, loads their clips, fills the pitch and delay tables and starts DoTick.
 * DoTick calls one PlayN per step on a fixed tick, and at each measure boundary raises Step by
 * one, wrapping from 10 back to 1, so measures run 1, 2, … 10 steps long and then repeat. The
 * PlayN methods play their own source at a random pitch and volume, and aud10 clicks on steps 3 to
 * 10 while metronome is on. Update flips metronome with M and sets playChance with L and K.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class md_12 : MonoBehaviour
{
    // metronome
    public int Base = 4;     // Base of Step - will usually be a power of 2
    /// <summary>
    /// Starts at 1 so the first measure has a single step; DoTick raises it after each measure.
    /// </summary>
    public int Step = 1;     // How many times to 'click' per Measure
    public float BPM = 112f; // Beats per Minute
    /// <summary>
    /// 1-based position in the measure; it selects which PlayN runs.
    /// </summary>
    public int CurrentStep = 1;
    public int CurrentMeasure = 1;
    /// <summary>
    /// Seconds per tick, (60 / BPM) / (Base / 4): 0.5357 s at 112 BPM with Base 4.
    /// </summary>
    private float interval;
    /// <summary>
    /// Scheduled Time.time of the next tick, advanced from its own previous value so that delays do
    /// not accumulate.
    /// </summary>
    private float nextTime;

    private int playChance = 999;       //playChance, the higher the number the lower the chance of playing, out of 1000
    private bool audMute;
    /// <summary>
    /// Public so the inspector can preset it; Play3..Play10 play the aud10 click only while it is
    /// true.
    /// </summary>
    public bool metronome;
    public AudioSource aud;

    /// <summary>
    /// aud1..aud9 each serve one step, aud10 is the click, aud11 sounds at every measure start and
    /// aud12 at the start of a ten-step measure.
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
    public AudioSource aud10;
    public AudioSource aud11;
    public AudioSource aud12;
    public AudioSource aud13;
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

    public AudioEchoFilter dubber;
    public AudioHighPassFilter hpf;
    public AudioLowPassFilter lpf;

    private int seconds;
    private int muteBeat;
    /// <summary>
    /// Copy taken in Start so the K key can restore the value after L.
    /// </summary>
    private int playChanceOriginal;
    private bool repeatMode = true;

    private int repeatModeInc;
    private string playTimeDirection = "up";
    private int timeCounter;
    private int timeCounterMax = 8;
    private int timeCounterOverall;
    private int startTime = 1;
    private int startTimeMin;
    private int playTime = 22050;
    private int playTimeNewMax = 44;
    private int playTimeNewMin = 4;
    private int clipLength;
    /// <summary>
    /// Playback-rate multipliers sorted from 0.125 to 4.0; the PlayN methods draw from all 30.
    /// </summary>
    private float[] pitches = new float[30];
    private int[] quantizedLengths = new int[6];
    private float[] quantizedPitches = new float[8];
    /// <summary>
    /// Echo delays in ms; 535.714 is one 112 BPM beat, and the other entries are multiples or
    /// fractions of it.
    /// </summary>
    private float[] quantizedDelays = new float[12];
    private int pitchChoice = 11;
    private int pitchCounter;
    private int pitchInc = 1;
    private int pitchMin = 1;
    private int pitchMax = 6;
    private int beatCounter;

    private string soundName;

    /// <summary>
    /// Every random PlayN volume is drawn from this float range, both ends included.
    /// </summary>
    private float volumeMin = 0.1f;
    private float volumeMax = 0.75f;
    private float thisVolume;
    private bool fadeSound;

    /// <summary>
    /// The sources are created before their clips are assigned, and the tick timing is set last,
    /// just before DoTick starts.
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
        aud10 = gameObject.AddComponent<AudioSource>();
        aud11 = gameObject.AddComponent<AudioSource>();
        aud12 = gameObject.AddComponent<AudioSource>();
        aud13 = gameObject.AddComponent<AudioSource>();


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
        sound10 = (AudioClip)Resources.Load("Sounds/808_clave");
        sound11 = (AudioClip)Resources.Load("Sounds/808_boom");
        sound12 = (AudioClip)Resources.Load("Sounds/wet_feet2");
        sound13 = (AudioClip)Resources.Load("Sounds/808_clave");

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

        dubber = gameObject.AddComponent<AudioEchoFilter>();
        hpf = gameObject.AddComponent<AudioHighPassFilter>();
        lpf = gameObject.AddComponent<AudioLowPassFilter>();

        //quantized legths
        quantizedLengths[0] = 94500; //2 seconds
        quantizedLengths[1] = 189000; //4 seconds
        quantizedLengths[2] = 283500; //6 seconds
        quantizedLengths[3] = 378000; //8 seconds
        quantizedLengths[4] = 47250; //1 second;
        quantizedLengths[5] = 23625; //.5 second;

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
        quantizedDelays[0] = (float)1607.143;
        quantizedDelays[1] = (float)1071.429;
        quantizedDelays[2] = (float)803.571;
        quantizedDelays[3] = (float)535.714;
        quantizedDelays[4] = (float)401.786;
        quantizedDelays[5] = (float)357.143;
        quantizedDelays[6] = (float)267.857;
        quantizedDelays[7] = (float)200.893;
        quantizedDelays[8] = (float)178.571;
        quantizedDelays[9] = (float)133.929;
        quantizedDelays[10] = (float)89.286;
        quantizedDelays[11] = (float)66.964;

        // Stops any DoTick started by name, so only one loop advances CurrentStep.
        StopCoroutine("DoTick");

        CurrentStep = 1;

        float div = Base / 4f;       // Ticks per beat
        float sec = 60.0f / BPM;     // Length of one beat

        interval = sec / div;      // Determine the tick interval

        // Seeding with the current time makes step 1 fire immediately.
        nextTime = Time.time;

        StartCoroutine("DoTick");
    }


    /// <summary>
    /// Each pass calls the PlayN for the current step, sleeps until the next grid time, then
    /// advances the step and handles the measure wrap.
    /// </summary>
    private IEnumerator DoTick()
    {
        while (true)
        {
            if (CurrentStep == 1)
            {
                Play1();
            }
            if(CurrentStep == 2)
            {
                Play2();
            }
            if(CurrentStep == 3)
            {
                Play3();
            }
            if (CurrentStep == 4)
            {
                Play4();
            }
            if (CurrentStep == 5)
            {
                Play5();
            }
            if (CurrentStep == 6)
            {
                Play6();
            }
            if (CurrentStep == 7)
            {
                Play7();
            }
            if (CurrentStep == 8)
            {
                Play8();
            }
            if (CurrentStep == 9)
            {
                Play9();
            }
            // Step 10 is reached only in the ten-step measure, and Play10 only clicks.
            if (CurrentStep == 10)
            {
                Play10();
            }

            // Add interval to nextTime
            nextTime = nextTime + interval;

            // A late loop waits zero or less, resumes on the next frame and catches up to the
            // grid.
            yield return new WaitForSeconds(nextTime - Time.time);
            CurrentStep++;
            if (CurrentStep > Step)
            {
                CurrentStep = 1;
                CurrentMeasure++;

                //change beats to change texture
                Step++;

                // One full cycle is 1+2+…+10 = 55 ticks, about 29.5 s at 0.5357 s per tick.
                if (Step > 10)
                {
                    Step = 1;
                }

                BPM = 112f;

                // Same formula as Start, so a Base edited in the inspector applies from the next
                // measure.
                interval = (60.0f / BPM / ((float)Base / 4));     // Determine the tick interval
            }
        }
    }

    /// <summary>
    /// Runs on the first step of every measure, after Step has already been set for that measure.
    /// </summary>
    private void Play1()
    {
        // Int Range(0, 30) can pick any pitch index, 0.125 up to 4.0.
        aud1.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud1.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud1.Play();
        aud11.Play();
        // Step never exceeds 10, so this fires only in the ten-step measure.
        if(Step > 9)
        {
            aud12.Play();
        }
    }

    private void Play2()
    {
        // The echo delay is re-picked once per measure, on step 2, from the beat-related table.
        dubber.delay = quantizedDelays[UnityEngine.Random.Range(0, quantizedDelays.Length)];
        aud2.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud2.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud2.pitch = 1.0f;
        aud2.Play();
    }

    private void Play3()
    {
        // Steps 3 to 10 sound the click while metronome is on; steps 1 and 2 never do.
        if(metronome)
        {
            aud10.Play();
        }
        aud3.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud3.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud3.Play();
    }

    private void Play4()
    {
        if (metronome)
        {
            aud10.Play();
        }
        aud4.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud4.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud4.Play();
    }

    private void Play5()
    {
        if (metronome)
        {
            aud10.Play();
        }
        aud5.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud5.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud5.Play();
    }

    private void Play6() // 808
    {
        if (metronome)
        {
            aud10.Play();
        }
        aud6.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud6.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud6.Play();
    }

    private void Play7()
    {
        if (metronome)
        {
            aud10.Play();
        }
        aud7.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud7.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud7.Play();
    }

    private void Play8()
    {
        if (metronome)
        {
            aud10.Play();
        }
        aud8.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud8.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud8.Play();
    }

    private void Play9()
    {
        if (metronome)
        {
            aud10.Play();
        }
        aud9.pitch = pitches[UnityEngine.Random.Range(0, pitches.Length)];
        aud9.volume = UnityEngine.Random.Range(volumeMin, volumeMax);
        aud9.Play();
    }

    /// <summary>
    /// No clip of its own: step 10 is silent unless metronome is on.
    /// </summary>
    private void Play10() // click
    {
        if(metronome)
        {
            aud10.Play();
        }
    }

    void Update()
    {
        // Sets playChance to 995, and K restores the value saved in Start.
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

        // Toggles the click gate read by Play3..Play10; the change is heard from the next such
        // step.
        if (Input.GetKeyUp(KeyCode.M))
        {
            if (metronome == false)
            {
                metronome = true;
                Debug.Log("metronome on");
            }
            else if (metronome == true)
            {
                metronome = false;
                Debug.Log("metronome off");
            }
        }
    }
}
